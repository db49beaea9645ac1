/*
 * Scales a WinForms form, its nested controls and their fonts to the monitor it opens on. It keeps
 * them in proportion when the user resizes, maximizes or drags the form to a monitor of another
 * size, and it saves and restores the form's position and size in a settings file. Resize and
 * Resize2 register the form by Name in the shared FormList, size and center it from a reference
 * working area, then walk the control tree, handling each container's children before the
 * container itself. UserManualResizeBegin records a baseline client size in static fields and in
 * the form's FormList row, and UserManualResizeEnd later scales every control by the ratio of the
 * new client size to that baseline, so each End needs a Begin before the size changes. The
 * baseline fields are static and tied to one form name, so only one form's baseline is cached at a
 * time and another form's baseline is reloaded from FormList.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace ZalleDor
{
    /// <summary>
    /// All state is static, so every form in the process shares the baseline fields, the move-check
    /// fields and the two lists. Lookups match forms by Name, so two forms with the same Name share
    /// one FormList row.
    /// </summary>
    public static class FormResize
    {
        //Autosizing takes 4 main actions:
        //1. Resize controls and form,
        //2. Font resizing,
        //3. Saving starting size and position of the form, so when dragged (and/or Maximized) to another monitor,
        //    it will be resized, so it takes up the same % of the screen it is moved onto.
        //4.  Remember the size/position of the form when the user closed it.
        //    (Necessitates later calling OpenFormLocationAndSize and SaveFormLocationAndSize)

        //Editing Tool
        //Anchor everything against the top-left corner of the form because that is how this program responds,
        //it uses the distance of each component from (0,0) to determine how to resize programmatically.
        //So anchor everything to the top-left or you may not like the resizing.

        #region Resize

        public static void Resize(Form qForm)
        {
            // Uses the form's current client size as the starting size, font behavior 0 so fonts
            // are always scaled, and the working area of whichever monitor the form is on.
            Resize(qForm, 0, 0, 0, 0, false);
        }
        /// <summary>
        /// ForceFullSize is tested only against zero, so any nonzero value makes the form fill the
        /// working area.
        /// </summary>
        public static void Resize(Form qForm, int ForceFullSize)
        {
            Resize(qForm, ForceFullSize, 0, 0, 0, false);
        }
        /// <summary>
        /// Forwards with height-width ratio keeping and 96 DPI font normalisation both turned on,
        /// and with no settings file.
        /// </summary>
        public static void Resize(Form qForm, int ForceFullSize, int fontBehavior, int FormStartingClientSizeWidth, int FormStartingClientSizeHeight,
           bool RequirePrimaryMonitor = false)
        {
            Resize(qForm, ForceFullSize, fontBehavior, FormStartingClientSizeWidth, FormStartingClientSizeHeight,true, true, "", RequirePrimaryMonitor);
        }


        /// <summary>
        /// Sizes the form from a reference working area of 1920 by 1040, centers it, scales the
        /// form font and then every control, and records the result as the baseline for later
        /// manual resizes. The form is left hidden. Starting sizes of zero or less fall back to the
        /// current client size. If FormList already has a row for this form's Name, that row is
        /// kept unchanged.
        /// </summary>
        public static void Resize(Form qForm, int ForceFullSize, int fontBehavior, int FormStartingClientSizeWidth, int FormStartingClientSizeHeight, 
             bool KeepHeightWidthRatioIfNotFullScreen, bool ForceNormalFontSize,
             string pathToSettingsLocationFile = "", bool RequirePrimaryMonitor = false)
        {
            PopulateMonitorList();

            int qFormIndex = AddFormDefaultsToList(qForm, FormStartingClientSizeWidth,FormStartingClientSizeHeight,pathToSettingsLocationFile,
                1920,1040,
                false,fontBehavior,KeepHeightWidthRatioIfNotFullScreen,ForceNormalFontSize);

            // Hiding the form means the controls, which are moved and resized one at a time, are
            // not painted in their intermediate states.
            qForm.Visible = false;

            Rectangle monitor1WorkingArea = Screen.PrimaryScreen.WorkingArea;
            // With RequirePrimaryMonitor false, the working area comes from the monitor that
            // Screen.FromControl picks for the form.
            if (!RequirePrimaryMonitor) monitor1WorkingArea = GetScreenWorkingArea(qForm);



            // This is the baseline every control's position and size is scaled from. A positive
            // FormStartingClientSize value replaces the current client size, so a caller can
            // supply the design-time size.
            int OldHeight = qForm.ClientSize.Height;
            int OldWidth = qForm.ClientSize.Width;
            if (FormStartingClientSizeHeight > 0)
                OldHeight = FormStartingClientSizeHeight;
            if (FormStartingClientSizeWidth > 0)
                OldWidth = FormStartingClientSizeWidth;
            // The border and title bar thickness, taken as outer size minus client size, is added
            // back after scaling, so the client area gets the scaled size rather than the outer
            // frame.
            int FormTitlebarHeight = qForm.Height - qForm.ClientSize.Height;
            int FormTitlebarWidth = qForm.Width - qForm.ClientSize.Width;


            if (ForceFullSize == 0)
            {
                if (!KeepHeightWidthRatioIfNotFullScreen)
                {
                    // The integer math multiplies before it divides, so precision is lost only
                    // once. An 800 by 600 client on a 2560 by 1400 working area becomes
                    // 800*2560/1920 = 1066 by 600*1400/1040 = 807, plus the borders. Width and
                    // height scale independently, so the shape can change.
                    qForm.Width = OldWidth * monitor1WorkingArea.Width / 1920 + FormTitlebarWidth;
                    qForm.Height = OldHeight * monitor1WorkingArea.Height / 1040 + FormTitlebarHeight;
                }
                else
                {
                    // use KeepHeightWidthRatioIfNotFullScreen
                    double monitorWidth = monitor1WorkingArea.Width;
                    double monitorHeight = monitor1WorkingArea.Height;
                    double widthRatio = monitorWidth/1920;
                    double heightRatio = monitorHeight/1040;
                    // Both sides are first scaled by the height ratio, which keeps the client's
                    // shape. If the outer width then exceeds the working area, both are scaled by
                    // the width ratio instead. A 1600 wide client on a 1920 by 1400 area gives
                    // 1600*1.346 = 2153, which is too wide, so the width ratio 1.0 is used.
                    qForm.Width = (int)(OldWidth * heightRatio + FormTitlebarWidth);
                    qForm.Height = (int)(OldHeight * heightRatio + FormTitlebarHeight);
                    if (qForm.Width > monitor1WorkingArea.Width)
                    {
                        qForm.Width = (int)(OldWidth * widthRatio + FormTitlebarWidth);
                        qForm.Height = (int)(OldHeight * widthRatio + FormTitlebarHeight);
                    }
                  }



            }
            else
            {
                // Full size makes the outer size, borders included, equal to the working area.
                qForm.Width = monitor1WorkingArea.Width;
                qForm.Height = monitor1WorkingArea.Height;
            }




            // Centers the form inside the chosen working area. Adding the area's Left and Top puts
            // the form on that monitor rather than near the primary monitor's origin. A form
            // larger than the area gets a negative offset.
            qForm.Left = (monitor1WorkingArea.Width - qForm.Width) / 2+monitor1WorkingArea.Left;
            qForm.Top = (monitor1WorkingArea.Height - qForm.Height) / 2 + monitor1WorkingArea.Top;


            // The ratio of new to baseline client height, for example 807/600 = 1.345, optionally
            // scaled down to 96 DPI.
            float OldToNew = DetermineFontSizeRatio(qForm, OldWidth, OldHeight, ForceNormalFontSize);


            // The form font is scaled before any control. Controls that inherit it are therefore
            // already at the new size, and ResizeFont skips them by reference comparison.
            qForm.Font = new Font(qForm.Font.Name, qForm.Font.Size * OldToNew, qForm.Font.Style, qForm.Font.Unit);

            // Only the form's direct children are walked here, and containers recurse into their
            // own children first. Child coordinates are relative to their parent, so scaling them
            // by the same form ratio keeps them in place inside the scaled container.
            foreach (Control ctl in qForm.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxResize(qForm, ctl, OldHeight, OldWidth, fontBehavior, OldToNew);
                }
                ResizeFont(qForm, ctl, fontBehavior, OldHeight,OldToNew);
                ResizeControl(qForm, ctl, OldHeight, OldWidth);
            }

           
            // Records the newly scaled client size, so a later UserManualResizeEnd measures the
            // user's changes from this point.
            UserManualResizeBegin(qForm);



        }
        /// <summary>
        /// Recursive walk through the listed container types. Every ratio still comes from the
        /// form's client size rather than the container's, so all nesting levels scale alike.
        /// </summary>
        private static void GroupBoxResize(Form qForm, Control c, int OldHeight, int OldWidth, int fontBehavior, 
            float FontChangeRatio)
        {

            foreach (Control ctl in c.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxResize(qForm, ctl, OldHeight, OldWidth, fontBehavior, FontChangeRatio);
                }

                ResizeFont(qForm, ctl, fontBehavior, OldHeight, FontChangeRatio);
                ResizeControl(qForm, ctl, OldHeight, OldWidth);
            }
        }
        /// <summary>
        /// Modes 1 and 2 compare the form's current client height with the baseline, so an
        /// unchanged height scales nothing in either mode. If the new font cannot be created, the
        /// control keeps its old font.
        /// </summary>
        private static void ResizeFont(Form qForm, Control ctl, int fontBehavior, int OldHeight, float FontChangeRatio)
        {
            //alwaysnormalsize = 0  *
            //resizesmaller = 1
            //resizelarger = 2
            //dontresize = 3
            if (fontBehavior < 3)
            { 
              if ((fontBehavior == 0) ||
                (fontBehavior == 1 && qForm.ClientSize.Height < OldHeight) ||
                (fontBehavior == 2 && qForm.ClientSize.Height > OldHeight))
                {
                    // Controls with zero height are skipped, and so are those that inherit their
                    // parent's font, which the form's or the container's own scaling already covers.
                    if (ctl.Height > 0 && !(ctl.Parent != null && ReferenceEquals(ctl.Font, ctl.Parent.Font)))
                    {
                        try
                        {
                            ctl.Font = new Font(ctl.Font.Name, ctl.Font.Size * FontChangeRatio, ctl.Font.Style, ctl.Font.Unit);
                        }
                        catch
                        {
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Multiplies the font size by any factor, including factors above 1;
        /// ResizeFontsForManualUserChange passes growth ratios here. Controls of zero height are
        /// skipped. Unlike ResizeFont, there is no check for a font inherited from the parent.
        /// </summary>
        public static void ResizeFontPercentageSmaller(Control ctl, double ChangeAmount)
        {
                        if (ctl.Height > 0)
                        {
                            try
                            {
                                ctl.Font = new Font(ctl.Font.Name, ctl.Font.Size * (float)ChangeAmount, ctl.Font.Style, ctl.Font.Unit);
                            }
                            catch
                            {
                            }

                        }
        }
        /// <summary>
        /// Shrinks the font when the control is no taller than its Name measured in the current
        /// font. A 20 pixel high control with a measured height of 25 gets its font scaled by 0.8.
        /// A control under 1 pixel high, a zero measurement or any exception leaves the font
        /// unchanged.
        /// </summary>
        public static void ScaleDownFontToContrlSize(Control c )
        {
            if (c.Height < 1) return;
            try
            {
                Size s = TextRenderer.MeasureText(c.Name, c.Font);
                if (s.Height == 0) return;
                if (c.Height > s.Height) return;
                double ChangeAmount = (double)c.Height / s.Height;
                ResizeFontPercentageSmaller(c, ChangeAmount);
            }
            catch
            {

            }
        }
      
        /// <summary>
        /// Font.Height is the font's line spacing in pixels, so the size is scaled by the target
        /// height over the line spacing. A 30 pixel control at 0.9 targets 27 pixels, and with an
        /// 18 pixel line spacing the factor is 1.5. For a zero height control the Font constructor
        /// rejects the zero size, and that error is swallowed.
        /// </summary>
        public static void ScaleFontToPercentageOfContrlSize(Control c,double PercentageOfControl=0.9)
        {
            try
            { 
                double targetHeight= c.Height* PercentageOfControl;
                c.Font = new Font(c.Font.Name, c.Font.Size * (float)(targetHeight / c.Font.Height), c.Font.Style, c.Font.Unit);
            }
            catch
            {

            }
        }
        /// <summary>
        /// If the control is shorter than its Name measured in the current font, it grows to 102.5
        /// percent of that height, truncated, so a measured 40 gives 41. It never shrinks the
        /// control.
        /// </summary>
        public static void ScaleUpContrlSizeToFont(Control c)
        {
            try
            {
                Size s = TextRenderer.MeasureText(c.Name, c.Font);
                if (c.Height < s.Height)
                {
                    c.Height = (int)(s.Height * 1.025);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Scales against the form's current client size using integer multiply-then-divide. Sizes
        /// of 1 pixel or less are left alone, positions are always scaled, and ListView column
        /// widths follow the width ratio. A zero baseline throws DivideByZeroException, which this
        /// method does not catch.
        /// </summary>
        private static void ResizeControl(Form qForm, Control ctl, int OldHeight, int OldWidth)
        {
            if (ctl.Height > 1)
            {
                ctl.Height = ctl.Height * qForm.ClientSize.Height / OldHeight;
            }

            if (ctl.Width > 1)
            {
                ctl.Width = ctl.Width * qForm.ClientSize.Width / OldWidth;
            }

            ctl.Left = ctl.Left * qForm.ClientSize.Width / OldWidth;
            ctl.Top = ctl.Top * qForm.ClientSize.Height / OldHeight;
            if (ctl is ListView)
            {
                ListView LV = ctl as ListView;
                for (int j = 0; j < LV.Columns.Count; j++)
                {
                    LV.Columns[j].Width = LV.Columns[j].Width * qForm.ClientSize.Width / OldWidth;
                }
            }
        }
        /// <summary>
        /// Same steps as ResizeControl, but with one factor for both axes, truncated by the cast. A
        /// factor of zero returns at once, and an exception stops the control part way through.
        /// </summary>
        private static void ResizeControlPercentageSmaller(Control ctl, double reduction)
        {
            if (reduction==0) return;
            try
            {

                if (ctl.Height > 1)
                {
                    ctl.Height = (int)(ctl.Height * reduction);
                }

                if (ctl.Width > 1)
                {
                    ctl.Width = (int)(ctl.Width * reduction);
                }

                ctl.Left = (int)(ctl.Left * reduction);
                ctl.Top = (int)(ctl.Top * reduction);
                if (ctl is ListView)
                {
                    ListView LV = ctl as ListView;
                    for (int j = 0; j < LV.Columns.Count; j++)
                    {
                        LV.Columns[j].Width=(int)(LV.Columns[j].Width * reduction);
                    }
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Returns the new client height over the baseline height. With ForceNormalFontSize the
        /// ratio is multiplied by 96 over the horizontal DPI, so at 144 DPI a ratio of 1.345
        /// becomes 0.897.
        /// </summary>
        private static float DetermineFontSizeRatio(Form qForm, float OldWidth, float OldHeight, bool ForceNormalFontSize)
        {
            float OldToNew = qForm.ClientSize.Height / (float)OldHeight;
            if (ForceNormalFontSize)
            {
                using (Graphics g = qForm.CreateGraphics()) OldToNew = OldToNew * 96 / (float)g.DpiX;
            }
            return OldToNew;
        }




        #endregion

        #region  Resizing Percentage Smaller   AND Center Form

        /// <summary>
        /// Centers the form using only the width and height of the primary monitor's working area.
        /// Unlike Resize, the area's Left and Top are not added, so the position is relative to the
        /// screen origin.
        /// </summary>
        public static void CenterForm(Form qForm)
        {
            Rectangle monitor1WorkingArea = Screen.PrimaryScreen.WorkingArea;
            qForm.Left = (monitor1WorkingArea.Width - qForm.Width) / 2;
            qForm.Top = (monitor1WorkingArea.Height - qForm.Height) / 2;
        }
        /// <summary>
        /// Scales every control, every font and finally the client area by one factor, then
        /// optionally centers the form and always shows it. For example, 0.8 turns an 800 by 600
        /// client into 640 by 480. Fonts are scaled here whether they are inherited or not.
        /// </summary>
        public static void MakeFormPercentageSmaller(Form qForm, double reduction, bool CenterFormWhenDone=true)
        {
            qForm.Visible = false;
            int FormTitlebarHeight = qForm.Height - qForm.ClientSize.Height;
            int FormTitlebarWidth = qForm.Width - qForm.ClientSize.Width;

            // Same tree walk as Resize: a container's children are handled before the container
            // itself.
            foreach (Control ctl in qForm.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxPercentageSmaller(qForm, ctl, reduction);
                }
                ResizeFontPercentageSmaller(ctl, reduction);
                ResizeControlPercentageSmaller(ctl, reduction);
            }
            qForm.ClientSize = new Size((int)(qForm.ClientSize.Width * reduction), (int)(qForm.ClientSize.Height * reduction));
            if (CenterFormWhenDone) CenterForm(qForm);
            qForm.Visible = true;
        }
        /// <summary>
        /// Recursive part of MakeFormPercentageSmaller for nested containers.
        /// </summary>
        private static void GroupBoxPercentageSmaller(Form qForm, Control c, double reduction)
        {

            foreach (Control ctl in c.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxPercentageSmaller(qForm, ctl, reduction);
                }

                ResizeFontPercentageSmaller(ctl, reduction);
                ResizeControlPercentageSmaller(ctl,reduction);
            }
        }
        #endregion

        #region   Tools

        /// <summary>
        /// Diagnostic message box showing client size, outer size and the border difference. The
        /// client values are the ones Resize expects as FormStartingClientSizeWidth and
        /// FormStartingClientSizeHeight.
        /// </summary>
        public static void GetClientSizeWidthAndHeight(Form f)
        {
            string qS = "Client Width = " + f.ClientSize.Width + "  Client Height = " + f.ClientSize.Height +
                "\r\n\r\nTotal Width = " + f.Width + "  Total Height = " + f.Height +
                "\r\n\r\nAdjustment Width = " + (f.Width - f.ClientSize.Width) +
                "  Adjustment Height = " + (f.Height - f.ClientSize.Height);

            MessageBox.Show(qS, "The Client Size Dimension for this form are:", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        #endregion


        /// <summary>
        /// Baseline client size for the manual resize methods. Zero means none, and
        /// UserManualResizeEnd scales nothing until both values are positive.
        /// </summary>
        public static int StartingResizeClientHeight = 0;
        public static int StartingResizeClientWidth = 0;
        /// <summary>
        /// Name of the form the baseline fields belong to. When End runs for a different form, it
        /// reloads that form's baseline from FormList.
        /// </summary>
        public static string ResizeFormName = "";
        /// <summary>
        /// Records the current client size as the baseline, or zeros when the form is minimized,
        /// and copies it into the form's FormList row if one exists. It must run before each size
        /// change that UserManualResizeEnd is meant to follow.
        /// </summary>
        public static void UserManualResizeBegin(Form f)
        {
            if (f.WindowState == FormWindowState.Minimized)
            {
                StartingResizeClientHeight = 0;
                StartingResizeClientWidth = 0;

            }
            else
            {
                StartingResizeClientHeight = f.ClientSize.Height;
                StartingResizeClientWidth = f.ClientSize.Width;
            }

            ResizeFormName = f.Name;

            VariablesFormList lookUpFormName = new VariablesFormList();

            //This finds the current size of the forms in the variables list and saves the new value as the form size
            lookUpFormName = FormList.Formlist.Find(c => c.formName == f.Name);
            if (lookUpFormName != null)
            {
                int qFormIndex = FormList.Formlist.IndexOf(lookUpFormName);
                FormList.Formlist[qFormIndex].ManualFormStartingResizeClientSizeHeight = StartingResizeClientHeight;
                FormList.Formlist[qFormIndex].ManualFormStartingResizeClientSizeWidth = StartingResizeClientWidth;
            }



        }
        public static void UserManualResizeEnd(Form f, bool setVisibletoTrue=true, bool resizeListviewColumns=true,
            bool ResizeFonts = false, bool SaveNewBeginValues=true)
        {
            // A minimized form's client size does not describe its restored layout, so no scaling
            // is done.
            if (f.WindowState == FormWindowState.Minimized ) return;

            // If another form set the shared fields last, they are cleared and reloaded from this
            // form's FormList row. A form with no row keeps zeros, and nothing is scaled.
            if (ResizeFormName != f.Name)  //This recovers the info if the form lost the memory of its size and loaded it from the forms list
            {
                StartingResizeClientHeight = 0;
                StartingResizeClientWidth = 0;
                ResizeFormName = "";

                VariablesFormList lookUpFormName = new VariablesFormList();

                lookUpFormName = FormList.Formlist.Find(c => c.formName == f.Name);
                if (lookUpFormName != null)
                {
                    int qFormIndex = FormList.Formlist.IndexOf(lookUpFormName);
                    StartingResizeClientHeight = FormList.Formlist[qFormIndex].ManualFormStartingResizeClientSizeHeight;
                    StartingResizeClientWidth = FormList.Formlist[qFormIndex].ManualFormStartingResizeClientSizeWidth;
                    ResizeFormName = f.Name;
                }
            }

            // Nothing happens without a positive baseline or when the client size is unchanged.
            // After the baseline is reset, a repeated call for the same size does nothing.
            if (StartingResizeClientHeight > 0 && StartingResizeClientWidth > 0)
            {
                if (f.ClientSize.Width != StartingResizeClientWidth || f.ClientSize.Height != StartingResizeClientHeight)
                {
                    try
                    {
                        f.Visible = false;
                        // Each axis has its own ratio. Going from 800 by 600 to 1000 by 600 gives
                        // WidthChange 1.25 and HeightChange 1, so a control at Left 100 moves to
                        // 125 and keeps its Top.
                        double HeightChange = (float)f.ClientSize.Height / (float)StartingResizeClientHeight;
                        double WidthChange = (float)f.ClientSize.Width / (float)StartingResizeClientWidth;
                        foreach (Control ctl in f.Controls)
                        {
                            ctl.Top = (int)(ctl.Top * HeightChange);
                            ctl.Left = (int)(ctl.Left * WidthChange);
                            if (ctl.Width > 1)
                                ctl.Width = (int)(ctl.Width * WidthChange);
                            if (ctl.Height > 1)
                                ctl.Height = (int)(ctl.Height * HeightChange);
                            // Only top-level ListViews get their columns rescaled; the container
                            // recursion below scales only positions and sizes.
                            if (ctl is ListView)
                            {
                                if (resizeListviewColumns)
                                {
                                    ListView LV = ctl as ListView;
                                    for (int j = 0; j < LV.Columns.Count; j++)
                                    {
                                        LV.Columns[j].Width = (int)(LV.Columns[j].Width * WidthChange);
                                    }
                                }
                            }
                            // The container itself was scaled just above; the recursion scales its
                            // children with the same two ratios.
                            if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                            ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                            {
                                GroupBoxPercentageSmallerManualResize(f, ctl, WidthChange, HeightChange);
                            }
                        }

                        // The font ratio is the client height over the baseline, which still holds
                        // the old size at this point, so fonts must be resized before the baseline
                        // is reset.
                        if (ResizeFonts) ResizeFontsForManualUserChange(f);

                        if (setVisibletoTrue) f.Visible = true;
                        // Without this reset, the next End would compare against the old baseline
                        // and scale the already scaled controls a second time. Callers that pass
                        // false must call UserManualResizeBegin themselves.
                        if (SaveNewBeginValues) UserManualResizeBegin(f);  //This resets the starting values in the formlist for further changes made by the user


                    }
                    catch
                    {
                        // A failure can leave some controls scaled and others not. The form is
                        // still shown if requested, and the baseline is kept.
                        if (setVisibletoTrue) f.Visible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Acts only when neither the left nor the right mouse button is down, so no scaling
        /// happens while a border is being dragged. It then finishes the resize and records the new
        /// baseline.
        /// </summary>
        public static void FormMaximizeButtonEvent(Form f, MouseButtons mb, bool setVisibletoTrue = true, bool resizeListviewColumns = true,
            bool ResizeFonts = false)
        {
            if (f.WindowState == FormWindowState.Minimized)
            {   
                 
            }
            else
            { 
              if (!(mb.HasFlag(MouseButtons.Right)) && !(mb.HasFlag(MouseButtons.Left)))
              {
                    UserManualResizeEnd(f, setVisibletoTrue, resizeListviewColumns, ResizeFonts, true);
                    UserManualResizeBegin(f);
              }
            }
        }


        /// <summary>
        /// Records the baseline before toggling between maximized and normal, so the scaling
        /// measures from the size before the toggle. Fonts are resized by default here, unlike in
        /// UserManualResizeEnd.
        /// </summary>
        public static void FormDoubleClickEvent(Form f, bool ResizeFonts = true)
        {
            UserManualResizeBegin(f);
            if (f.WindowState == FormWindowState.Maximized)
                f.WindowState = FormWindowState.Normal;
            else
                f.WindowState = FormWindowState.Maximized;
            UserManualResizeEnd(f,true,true,ResizeFonts);
        }

        /// <summary>
        /// Scales every child of a container by the manual resize ratios, handling deeper
        /// containers before their parents. ListView columns are not changed at this level.
        /// </summary>
        private static void GroupBoxPercentageSmallerManualResize(Form qForm, Control c, double WidthChange, double HeightChange)
        {

            foreach (Control ctl in c.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxPercentageSmallerManualResize(qForm, ctl, WidthChange, HeightChange);
                }
                ctl.Top = (int)(ctl.Top * HeightChange);
                ctl.Left = (int)(ctl.Left * WidthChange);
                if (ctl.Width > 1)
                    ctl.Width = (int)(ctl.Width * WidthChange);
                if (ctl.Height > 1)
                    ctl.Height = (int)(ctl.Height * HeightChange);
            }
        }





        #region    Form START location and size    methods   ****important
        //Form Position Methods
        public static bool OpenFormLocationAndSize(Form f, string path, bool MakeVisible = true, bool ResizeIndividualControls = true,
            bool StartOnPrimaryScreen = true, bool ResizeFonts = false, double LegacyUserFormSize = 1)
        {
            // The result stays false unless the saved values are applied; a missing file or any
            // exception also gives false.
            bool returnValue = false;
            // Any LegacyUserFormSize other than 1 turns font resizing off.
            if (LegacyUserFormSize != 1) ResizeFonts = false;
            try
            {
                if (ApplicationPath.FileExists(path))
                {
                    UserPreferencesGeneric settingsFile = new UserPreferencesGeneric();
                    settingsFile.LoadSettingsFile(path);
                    int left = 0;
                    int top = 0;
                    int width = 0;
                    int height = 0;
                    // TryParse leaves 0 for a missing or bad entry. A 0 width or height later
                    // fails the over-100 test, so the form keeps its current placement.
                    int.TryParse(settingsFile.GetUserPerferences("Left", ""), out left);
                    int.TryParse(settingsFile.GetUserPerferences("Top", ""), out top);
                    int.TryParse(settingsFile.GetUserPerferences("Width", ""), out width);
                    int.TryParse(settingsFile.GetUserPerferences("Height", ""), out height);



                    // The argument order here is left, top, height, width, which matches that
                    // method's signature.
                    returnValue = CheckForValidManualLocationAndSizeAndShow(f, left, top, height, width, MakeVisible, ResizeIndividualControls,StartOnPrimaryScreen, 
                        path,ResizeFonts);

                    return returnValue;
                }
                else
                    return false;
            }

            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Writes the outer Left, Top, Width and Height, plus the full bounds (not the working
        /// area) of the monitor Screen.FromControl picks. A minimized form is not saved, and any
        /// error is swallowed.
        /// </summary>
        public static void SaveFormLocationAndSize(Form f, string path, bool ResetHeightWidth = false)
        {

            if (f.WindowState != FormWindowState.Minimized)
            {
                try
                {
                    UserPreferencesGeneric settingsFile = new UserPreferencesGeneric();
                    settingsFile.UpdateUserPreferences("Left", f.Left.ToString());
                    settingsFile.UpdateUserPreferences("Top", f.Top.ToString());
                    settingsFile.UpdateUserPreferences("Width", f.Width.ToString());
                    settingsFile.UpdateUserPreferences("Height", f.Height.ToString());
                    Screen myScreen;
                    myScreen = Screen.FromControl(f);
                    // SeeIfDifferentScreenResolutionUserCustomizedFormLocation compares this saved
                    // monitor size with the Bounds of the monitor found at the saved position.
                    settingsFile.UpdateUserPreferences("LastMonitorUsedWidth", myScreen.Bounds.Width.ToString());
                    settingsFile.UpdateUserPreferences("LastMonitorUsedHeight", myScreen.Bounds.Height.ToString());
                    // Writing 0 for width and height makes OpenFormLocationAndSize reject the
                    // saved values, because both must exceed 100.
                    if (ResetHeightWidth)
                    {
                        settingsFile.UpdateUserPreferences("Width", "0");
                        settingsFile.UpdateUserPreferences("Height", "0");
                    }
                    
                    settingsFile.SaveSettingsFile(path);
             
                }
                catch (Exception)
                {

                }
            }
        }



        /// <summary>
        /// True when the saved top-left corner is inside the region, allowing it to sit up to 30
        /// pixels above or to the left. With a region starting at 0, a left of -20 passes because
        /// -20+30 = 10, while -40 fails. The right and bottom tests only require the corner itself
        /// to be inside.
        /// </summary>
        private static bool FormStartInValidLocation(int top, int screenTop, int screenHeight, int left, int screenLeft, int screenWidth)
        {
            if (top < screenTop + screenHeight && left < screenLeft + screenWidth &&
                top+30 >= screenTop  && left+30 > screenLeft) return true; else return false;
        }
        /// <summary>
        /// Applies a saved position and outer size only if the saved monitor check passes, both
        /// sizes exceed 100, the corner is on screen and the size fits the monitor. It returns true
        /// when the values are applied, and the final Begin records the applied client size as the
        /// new baseline.
        /// </summary>
        public static bool CheckForValidManualLocationAndSizeAndShow(Form f, int left, int top, int height, int width, bool MakeVisible=false, bool ResizeIndividualControls = true, 
            bool StartOnPrimaryScreen=true,string path = "", bool ResizeFonts = false)
        {
            // Codes 2 to 5 reject the saved values. Code 0, and code 1 where the saved monitor
            // size could not be read, are let through. An empty path skips the check.
            if (path.Length > 0 && SeeIfDifferentScreenResolutionUserCustomizedFormLocation(path) > 1)
            {
                return false;
            }
            else
            {
                int screenTop = Screen.PrimaryScreen.WorkingArea.Top;
                int screenLeft = Screen.PrimaryScreen.WorkingArea.Left;
                int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;
                int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
                // With StartOnPrimaryScreen false, the allowed region is the whole virtual desktop
                // spanning all monitors.
                if (!StartOnPrimaryScreen)
                {
                    screenTop = SystemInformation.VirtualScreen.Top; 
                    screenLeft = SystemInformation.VirtualScreen.Left; 
                    screenHeight = SystemInformation.VirtualScreen.Height; 
                    screenWidth = SystemInformation.VirtualScreen.Width; 
                }
 

                if (height > 100 && width > 100 && FormStartInValidLocation(top, screenTop, screenHeight, left, screenLeft, screenWidth))
                {
                    // The position is applied before the fit test, so GetScreenWorkingArea
                    // measures the monitor at the saved position.
                    f.Top = top;
                    f.Left = left;
                    if (FormWillFitInMonitor(f,height,  width))
                    {
                        // When the saved size already matches, the controls are not rescaled and
                        // visibility is not changed.
                        if (f.Height != height || f.Width != width)
                        {
                            if (ResizeIndividualControls)
                            {
                                // The baseline must be taken before the size changes, so End can
                                // scale controls from the old client size to the new one.
                                UserManualResizeBegin(f);
                            }
                            f.Height = height;
                            f.Width = width;
                            if (ResizeIndividualControls)
                            {
                                // With fonts on, End also scales the fonts but does not reset the
                                // baseline itself; the Begin call after this block resets it in
                                // both cases.
                                if (!ResizeFonts)
                                    UserManualResizeEnd(f, MakeVisible,true,false,true);
                                else
                                    UserManualResizeEnd(f, MakeVisible, true, true, false);
                            }
                        }

                        UserManualResizeBegin(f);
                        return true;
                    }
                    else return false;
            }
            else return false;
            }
        }

        /// <summary>
        /// Compares the saved monitor size with the monitor now at the saved position and returns
        /// one of the codes below. The caller treats anything above 1 as a rejection.
        /// </summary>
        private static int SeeIfDifferentScreenResolutionUserCustomizedFormLocation(string path)
        {
            //Return value of 0 - Form loads as user left it at closing.
            //Return value of 1 - LastMonitorUsedWidth or LastMonitorUsedHeight could not be read from the settings file
            //Return value of 2 - The settings file was not found
            //Return value of 3 - Custom screen position overridden by new screen dimensions
            //Return value of 4 - Form position not loaded due to screen dimensions different from the saved ones
            //Return value of 5 - The settings file could not be read

            try
            {
                if (ApplicationPath.FileExists(path))
                {
                    UserPreferencesGeneric settingsFile = new UserPreferencesGeneric();
                    settingsFile.LoadSettingsFile(path);
                    int left = 0;
                    int top = 0;

                    int lastMonitorUsedHeight = 0;
                    int lastMonitorUsedWidth = 0;
                    int.TryParse(settingsFile.GetUserPerferences("Left", ""), out left);
                    int.TryParse(settingsFile.GetUserPerferences("Top", ""), out top);
                    int.TryParse(settingsFile.GetUserPerferences("LastMonitorUsedHeight", ""), out lastMonitorUsedHeight);
                    int.TryParse(settingsFile.GetUserPerferences("LastMonitorUsedWidth", ""), out lastMonitorUsedWidth);



                    // TryParse leaves 0 for a missing or bad entry, so either monitor value
                    // missing gives code 1.
                    if (lastMonitorUsedHeight == 0 || lastMonitorUsedWidth == 0)
                    {
                        return 1;
                    }


                    int screenTop = SystemInformation.VirtualScreen.Top;
                    int screenLeft = SystemInformation.VirtualScreen.Left;
                    int screenHeight = SystemInformation.VirtualScreen.Height;
                    int screenWidth = SystemInformation.VirtualScreen.Width;

                    if (FormStartInValidLocation(top, screenTop, screenHeight, left, screenLeft, screenWidth))
                    {
                        PopulateMonitorList();
                        for (int i = 0; i < MonitorList.Monitorlist.Count; i++)
                        {
                            // The test point is 80 pixels right of and 40 below the saved corner.
                            // The first monitor whose working area contains that point decides the
                            // result.
                            if (MonitorList.Monitorlist[i].workingArea.Contains(left + 80, top + 40))
                            {
                                // These fields hold the monitor's full Bounds size, the same
                                // measure SaveFormLocationAndSize writes.
                                int thisHeight = MonitorList.Monitorlist[i].height;
                                int thisWidth = MonitorList.Monitorlist[i].width;
                                if (thisHeight == lastMonitorUsedHeight && thisWidth == lastMonitorUsedWidth) return 0;  //form load success, normal starting location
                                return 4; //form load denied due to different custom screen dimensions
                            }
                        }
                        // Reached when no monitor's working area contains the test point, for
                        // example when the point falls on a taskbar or in a gap between monitors.
                        return 3;  //from load denied - custom screen position overriden by new screen dimensions
                    }
                    else return 3;
                }
                else
                    return 2;
            }
            catch
            {
                // Any failure while reading the file gives code 5, which the caller treats as a
                // rejection.
                return 5;
            }
        }



        #endregion

        #region Screen Routines
        /// <summary>
        /// Rebuilds the shared MonitorList from Screen.AllScreens, keeping bounds and the primary
        /// flag as text and coordinates and sizes as numbers. An exception part way through leaves
        /// a partial list.
        /// </summary>
        private static void PopulateMonitorList()
        {
            try
            {
                MonitorList.Monitorlist.Clear();
                foreach (Screen s in Screen.AllScreens)
                {
                    VariablesMonitorList m = new VariablesMonitorList();
                    m.deviceName = s.DeviceName;
                    m.bounds = s.Bounds.ToString();
                    m.type = s.GetType().ToString();
                    m.workingArea = s.WorkingArea;
                    m.primaryScreen = s.Primary.ToString();
                    m.X = s.Bounds.Left;
                    m.Y = s.Bounds.Top;
                    m.width = s.Bounds.Width;
                    m.height = s.Bounds.Height;
                    m.workingAreaX = s.WorkingArea.Left;
                    m.workingAreaY = s.WorkingArea.Top;
                    m.workingAreaWidth= s.WorkingArea.Width;
                    m.workingAreaHeight = s.WorkingArea.Height;
                    MonitorList.Monitorlist.Add(m);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the working area of the monitor Screen.FromControl picks for the form, matched
        /// by device name against the refreshed MonitorList. With one monitor, or when no name
        /// matches, it returns the primary working area.
        /// </summary>
        private static Rectangle GetScreenWorkingArea(Form qForm)
        {
            PopulateMonitorList();
            Rectangle monitor1WorkingArea = Screen.PrimaryScreen.WorkingArea;
          
            if (MonitorList.Monitorlist.Count > 1)
            {
                Screen myScreen;
                myScreen = Screen.FromControl(qForm);
                string CurrentScreenDevice = myScreen.DeviceName.ToString();
       
                for (int i = 0; i < MonitorList.Monitorlist.Count; i++)
                {
                    if (MonitorList.Monitorlist[i].deviceName == CurrentScreenDevice)
                    {
                        monitor1WorkingArea = MonitorList.Monitorlist[i].workingArea;
                        return monitor1WorkingArea;
                    }
                }
            }
            return monitor1WorkingArea;
        }
        /// <summary>
        /// Accepts an outer size up to 99 pixels larger than the working area in each direction. A
        /// 1920 by 1040 area accepts widths up to 2019 and heights up to 1139.
        /// </summary>
        private static bool FormWillFitInMonitor(Form qForm, int height, int width)
        {
            Rectangle screenWorkingArea = GetScreenWorkingArea(qForm);
            if (screenWorkingArea.Height+100>height && screenWorkingArea.Width+100>width)
            {
                return true;
            }
            return false;
        }
        #endregion


        /// <summary>
        /// Resets the shared baseline, registers the form's options in FormList and tries to load
        /// its saved position. It then sizes and centers the form from the reference working area
        /// and scales controls and fonts. If the saved layout is valid for the current monitor, it
        /// reapplies the saved position and size. The form is left hidden, and its final client
        /// size becomes the baseline.
        /// </summary>
        public static void Resize2(Form qForm, int FormStartingClientSizeWidth, int FormStartingClientSizeHeight, string pathToSettingsLocationFile = "",
            bool ResizeFontsToUserCustomizedDimensions = true, 
            int refScreenWorkingAreaWidth = 1920, int refScreenWorkingAreaHeight = 1040,
            bool ForceFullSize = false, int fontBehavior = 0,
             bool KeepHeightWidthRatioIfNotFullScreen = true, bool ForceNormalFontSize = true)
        {
            // Clearing the cached baseline makes a later End for this form reload it from FormList
            // instead of using another form's values.
            ResizeFormName = "";
            StartingResizeClientHeight = 0;
            StartingResizeClientWidth = 0;
            PopulateMonitorList();

        

            int qFormIndex = AddFormDefaultsToList(qForm, FormStartingClientSizeWidth,FormStartingClientSizeHeight,pathToSettingsLocationFile,
                refScreenWorkingAreaWidth, refScreenWorkingAreaHeight,
                ForceFullSize,fontBehavior,KeepHeightWidthRatioIfNotFullScreen,ForceNormalFontSize);

            qForm.Visible = false;

            bool FormPositionLoadSucceeded = GetStartingFormLocation2(qForm, pathToSettingsLocationFile);
            // The saved position is used only when it is on screen and the monitor there has the
            // same size as when the position was saved.
            if (FormPositionLoadSucceeded) FormPositionLoadSucceeded = CheckIfMonitorResolutionUnchanged2(qFormIndex);

            // Moving the form to the saved position first makes GetScreenWorkingArea below choose
            // that monitor for the initial sizing.
            if (FormPositionLoadSucceeded)
            {
                qForm.Left = FormList.Formlist[qFormIndex].LastUsedLeft;
                qForm.Top = FormList.Formlist[qFormIndex].LastUsedTop;
            }


            Rectangle monitor1WorkingArea = GetScreenWorkingArea(qForm);



            // Baseline for control scaling, taken before BasicStartingResizeDimensions changes the
            // client size; positive starting sizes replace it.
            int OldHeight = qForm.ClientSize.Height;
            int OldWidth = qForm.ClientSize.Width;
            if (FormStartingClientSizeHeight > 0)
                OldHeight = FormStartingClientSizeHeight;
            if (FormStartingClientSizeWidth > 0)
                OldWidth = FormStartingClientSizeWidth;

            // This step centers the form and so overwrites the saved position, which
            // CustomResizeAndPosition puts back afterwards.
            BasicStartingResizeDimensions(qForm, qFormIndex, monitor1WorkingArea);
            BasicStartingControlAndFontResize(qForm, qFormIndex,OldWidth, OldHeight);

            if (FormPositionLoadSucceeded)
            {
                // Scales the controls by the ratio between the reference-based size set above and
                // the saved size.
                CustomResizeAndPosition(qForm, qFormIndex);
                // The End call inside CustomResizeAndPosition left the baseline at the
                // reference-based size, so this font ratio is the saved client height over that
                // size.
                if (ResizeFontsToUserCustomizedDimensions) ResizeFontsForManualUserChange(qForm, qFormIndex);
            }
           
            UserManualResizeBegin(qForm);

        }

        /// <summary>
        /// Sets the form's outer size and centered position the same way Resize does, but with the
        /// options and reference sizes stored in the form's FormList row.
        /// </summary>
        private static void BasicStartingResizeDimensions(Form qForm, int qFormIndex, Rectangle workingRectangle)
        {
            int OldHeight = qForm.ClientSize.Height;
            int OldWidth = qForm.ClientSize.Width;
            if (FormList.Formlist[qFormIndex].FormStartingClientSizeHeight > 0)
                OldHeight = FormList.Formlist[qFormIndex].FormStartingClientSizeHeight;
            if (FormList.Formlist[qFormIndex].FormStartingClientSizeWidth > 0)
                OldWidth = FormList.Formlist[qFormIndex].FormStartingClientSizeWidth;
            int FormTitlebarHeight = qForm.Height - qForm.ClientSize.Height;
            int FormTitlebarWidth = qForm.Width - qForm.ClientSize.Width;

            if (!FormList.Formlist[qFormIndex].ForceFullSize)
            {
                if (!FormList.Formlist[qFormIndex].KeepHeightWidthRatioIfNotFullScreen)
                {
                    // The reference sizes come from the row created by the first call for this
                    // form's Name.
                    qForm.Width = OldWidth * workingRectangle.Width / FormList.Formlist[qFormIndex].refScreenWorkingAreaWidth + FormTitlebarWidth;
                    qForm.Height = OldHeight * workingRectangle.Height / FormList.Formlist[qFormIndex].refScreenWorkingAreaHeight + FormTitlebarHeight;
                }
                else
                {
                    // use KeepHeightWidthRatioIfNotFullScreen
                    double monitorWidth = workingRectangle.Width;
                    double monitorHeight = workingRectangle.Height;
                    double widthRatio = monitorWidth / FormList.Formlist[qFormIndex].refScreenWorkingAreaWidth;
                    double heightRatio = monitorHeight / FormList.Formlist[qFormIndex].refScreenWorkingAreaHeight;
                    qForm.Width = (int)(OldWidth * heightRatio + FormTitlebarWidth);
                    qForm.Height = (int)(OldHeight * heightRatio + FormTitlebarHeight);
                    if (qForm.Width > workingRectangle.Width)
                    {
                        qForm.Width = (int)(OldWidth * widthRatio + FormTitlebarWidth);
                        qForm.Height = (int)(OldHeight * widthRatio + FormTitlebarHeight);
                    }
                }
            }
            else
            {
                qForm.Width = workingRectangle.Width;
                qForm.Height = workingRectangle.Height;
            }

            qForm.Left = (workingRectangle.Width - qForm.Width) / 2 + workingRectangle.Left;
            qForm.Top = (workingRectangle.Height - qForm.Height) / 2 + workingRectangle.Top;
        }
        /// <summary>
        /// Same font and control walk as the end of Resize, with fontBehavior and DPI normalisation
        /// read from the FormList row.
        /// </summary>
        private static void BasicStartingControlAndFontResize(Form qForm, int qFormIndex, int OldWidth, int OldHeight)
        {
            float OldToNew = DetermineFontSizeRatio(qForm, OldWidth, OldHeight, FormList.Formlist[qFormIndex].ForceNormalFontSize);
            qForm.Font = new Font(qForm.Font.Name, qForm.Font.Size * OldToNew, qForm.Font.Style, qForm.Font.Unit);
            foreach (Control ctl in qForm.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxResize(qForm, ctl, OldHeight, OldWidth, FormList.Formlist[qFormIndex].fontBehavior, OldToNew);
                }
                ResizeFont(qForm, ctl, FormList.Formlist[qFormIndex].fontBehavior, OldHeight, OldToNew);
                ResizeControl(qForm, ctl, OldHeight, OldWidth);
            }
        }
       

        /// <summary>
        /// Reapplies the saved position and outer size and scales the controls from the current
        /// size to it. The form is not shown, fonts are not touched and the baseline is not reset.
        /// </summary>
        private static void CustomResizeAndPosition(Form qForm, int qFormIndex)
        {
            qForm.Top = FormList.Formlist[qFormIndex].LastUsedTop;
            qForm.Left = FormList.Formlist[qFormIndex].LastUsedLeft;
            UserManualResizeBegin(qForm);
            qForm.Width = FormList.Formlist[qFormIndex].LastUsedWidth;
           qForm.Height = FormList.Formlist[qFormIndex].LastUsedHeight;
            UserManualResizeEnd(qForm, false, true, false,false);
        }

        /// <summary>
        /// Returns the index of this form's row, adding a row with the given options only when no
        /// row has the form's Name. An existing row is returned unchanged, so options passed on
        /// later calls are ignored. A new row also stores the form's outer size at registration.
        /// </summary>
        private static int AddFormDefaultsToList(Form qForm, int FormStartingClientSizeWidth, int FormStartingClientSizeHeight,
            string pathToSettingsLocationFile = "",
            int refScreenWorkingAreaWidth = 1920, int refScreenWorkingAreaHeight = 1050,
            bool ForceFullSize = false, int fontBehavior = 0,
            bool KeepHeightWidthRatioIfNotFullScreen = true, bool ForceNormalFontSize = true)
        {

            bool FormExistsAlready = false;
            int qFormIndex = -1;
            for (int i = 0; i < FormList.Formlist.Count; i++)
            {
                if (FormList.Formlist[i].formName == qForm.Name)
                {
                    FormExistsAlready = true;
                    qFormIndex = i;
                    break;
                }
            }
            if (!FormExistsAlready)
            {
                VariablesFormList dataRow1 = new VariablesFormList();
                dataRow1.formName = qForm.Name;
                // Starting sizes are stored as given, including 0, which later means the current
                // client size is used.
                dataRow1.FormStartingClientSizeHeight = FormStartingClientSizeHeight;
                dataRow1.FormStartingClientSizeWidth = FormStartingClientSizeWidth;
                dataRow1.ManualFormStartingResizeClientSizeHeight = 0;
                dataRow1.ManualFormStartingResizeClientSizeWidth = 0;
                dataRow1.currentFontScale = 1;
                dataRow1.originalHeight = qForm.Height;
                dataRow1.originalWidth = qForm.Width;

                dataRow1.refScreenWorkingAreaHeight = refScreenWorkingAreaHeight;
                dataRow1.refScreenWorkingAreaWidth = refScreenWorkingAreaWidth;
                dataRow1.ForceFullSize = ForceFullSize;
                dataRow1.fontBehavior = fontBehavior;
                dataRow1.KeepHeightWidthRatioIfNotFullScreen = KeepHeightWidthRatioIfNotFullScreen;
                dataRow1.ForceNormalFontSize = ForceNormalFontSize;

                dataRow1.pathToSettingsLocationFile = pathToSettingsLocationFile;
                FormList.Formlist.Add(dataRow1);
                qFormIndex = FormList.Formlist.IndexOf(dataRow1);
            }
            return qFormIndex;
        }
        /// <summary>
        /// Reads the saved layout and monitor size straight into this form's FormList row. It
        /// returns true only when the saved corner is inside the virtual desktop; an empty path or
        /// a missing file gives false.
        /// </summary>
        private static bool GetStartingFormLocation2(Form f, string path)
        {

            try
            {
                if (path.Length > 0 && ApplicationPath.FileExists(path))
                {
                    // The row must already exist, which is why AddFormDefaultsToList runs before
                    // this in Resize2.
                    int qFormIndex = GetFormsListIndex(f);



                    UserPreferencesGeneric settingsFile = new UserPreferencesGeneric();
                    settingsFile.LoadSettingsFile(path);


                    // The out parameters update the row's fields in place, and a failed parse
                    // stores 0.
                    int.TryParse(settingsFile.GetUserPerferences("Left", ""), out FormList.Formlist[qFormIndex].LastUsedLeft);
                    int.TryParse(settingsFile.GetUserPerferences("Top", ""), out FormList.Formlist[qFormIndex].LastUsedTop);
                    int.TryParse(settingsFile.GetUserPerferences("Width", ""), out FormList.Formlist[qFormIndex].LastUsedWidth);
                    int.TryParse(settingsFile.GetUserPerferences("Height", ""), out FormList.Formlist[qFormIndex].LastUsedHeight);
                    int.TryParse(settingsFile.GetUserPerferences("LastMonitorUsedWidth", ""), out FormList.Formlist[qFormIndex].LastUsedMonitorWidth);
                    int.TryParse(settingsFile.GetUserPerferences("LastMonitorUSedHeight", ""), out FormList.Formlist[qFormIndex].LastUsedMonitorHeight);

                    int screenTop = SystemInformation.VirtualScreen.Top;
                    int screenLeft = SystemInformation.VirtualScreen.Left;
                    int screenHeight = SystemInformation.VirtualScreen.Height;
                    int screenWidth = SystemInformation.VirtualScreen.Width;
                    if (FormStartInValidLocation(FormList.Formlist[qFormIndex].LastUsedTop,
                        screenTop, screenHeight, FormList.Formlist[qFormIndex].LastUsedLeft, screenLeft, screenWidth))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception while reading deletes the settings file if it exists, so the next
                // load finds no file and returns false; false is returned here either way.
                if (ApplicationPath.FileExists(path)) ApplicationPath.DeleteFile(path);
                else return false;
                return false;
            }


        }
        /// <summary>
        /// Uses the MonitorList filled earlier and the row's saved values. It returns true only
        /// when the first monitor whose working area contains the point 80 right of and 40 below
        /// the saved corner has the saved full size.
        /// </summary>
        public static bool CheckIfMonitorResolutionUnchanged2(int qFormIndex)
        {
           for (int i = 0; i < MonitorList.Monitorlist.Count; i++)
            {
                if (MonitorList.Monitorlist[i].workingArea.Contains(FormList.Formlist[qFormIndex].LastUsedLeft + 80,
                    FormList.Formlist[qFormIndex].LastUsedTop + 40))
                {
                    int thisHeight = MonitorList.Monitorlist[i].height;
                    int thisWidth = MonitorList.Monitorlist[i].width;
                    if (thisHeight == FormList.Formlist[qFormIndex].LastUsedMonitorHeight &&
                        thisWidth == FormList.Formlist[qFormIndex].LastUsedMonitorWidth) return true;
                    {
                        return false;
                    }
                }
            }
            return false;

        }
        /// <summary>
        /// Scales the fonts of every control, containers and nested controls included, by the
        /// current client height over the cached baseline height; for example, 900 over 600 gives
        /// 1.5. The form's own font is not changed, and controls of zero height are skipped.
        /// </summary>
        private static void ResizeFontsForManualUserChange(Form qForm, int qFormIndex = -1)
        {
            if (qFormIndex == -1) qFormIndex = GetFormsListIndex(qForm);
            // The ratio is the current client height over the baseline height. The fonts were
            // already normalised to 96 DPI at the start, so this relative ratio is not normalised again.
            double OldToNew = DetermineFontSizeRatio(qForm, StartingResizeClientWidth,
                StartingResizeClientHeight, false);
            foreach (Control ctl in qForm.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    // Children are handled before their container, so a child with an inherited
                    // font gets its own font at the old size before the container's font changes.
                    // In the other order, such a child would be scaled twice.
                    GroupBoxFontChange2(qForm, ctl, OldToNew);
                }
                ResizeFontPercentageSmaller(ctl, OldToNew);
            }
        }

        /// <summary>
        /// Recursive part of the font walk: at every level the children are handled first, then the
        /// container.
        /// </summary>
        private static void GroupBoxFontChange2(Form qForm, Control c, double reduction)
        {
            foreach (Control ctl in c.Controls)
            {
                if (ctl is GroupBox || ctl is TabControl || ctl is FlowLayoutPanel ||
                    ctl is Panel || ctl is SplitContainer || ctl is TableLayoutPanel)
                {
                    GroupBoxFontChange2(qForm, ctl, reduction);
                }

                ResizeFontPercentageSmaller(ctl, reduction);
            }
        }

        /// <summary>
        /// Computes an area-based scale in which the change is damped. An area ratio of 0.5 gives 1
        /// - 0.5/2 = 0.75, and an area ratio of 2 gives 2 divided by 1.5 = 1.333. It is optionally
        /// normalised to 96 DPI, like DetermineFontSizeRatio.
        /// </summary>
        private static double DetermineFontScalePercentage(Form qForm,int qFormIndex=-1, bool ForceNormalFontSize = true)
        {
            float FrtOldToNew = 1;

            double StartingResizeClientArea = StartingResizeClientHeight * StartingResizeClientWidth;
            double CurrentClientArea = (float)qForm.ClientSize.Height * (float)qForm.ClientSize.Width;
            FrtOldToNew = (float)(CurrentClientArea/ StartingResizeClientArea);
            if (FrtOldToNew < 1)
            {
                FrtOldToNew = (float)(1 - ((1 - FrtOldToNew)/2));
            }
            else
            {
                FrtOldToNew = (float)(1 / (1 - ((1 - FrtOldToNew)/2)) *FrtOldToNew);
            }

            if (ForceNormalFontSize)
            {
                using (Graphics g = qForm.CreateGraphics()) FrtOldToNew = FrtOldToNew * 96 / (float)g.DpiX;
            }
            return FrtOldToNew;
        }

        /// <summary>
        /// Linear search by Name, returning -1 when the form has no row.
        /// </summary>
        private static int GetFormsListIndex(Form qForm)
        {
            for (int i = 0; i < FormList.Formlist.Count; i++)
            {
                if (qForm.Name == FormList.Formlist[i].formName)
                {
                    return i;
                }
            }
            return -1;
        }



        #region    Form START location and size    methods   ****important


        /// <summary>
        /// Move tracking for one form at a time: its Name, the device name of its last monitor, and
        /// that monitor's working area size.
        /// </summary>
        public static string LastFormNameMoveCheck = "";
        public static string LastFormMonitorMoveCheck = "";
        public static int LastFormMonitorMoveWidth = 0;
        public static int LastFormMonitorMoveHeight = 0;

        /// <summary>
        /// Returns true only when the form has just landed on a different monitor with a different
        /// working area size, whether or not it was then rescaled. The first call for a form, or
        /// the first after another form was checked, only records the monitor and returns false.
        /// </summary>
        public static bool FormMove(Form f, bool ResizeForm = true, bool AskBeforeResizing = true)
        {

            Screen myScreen;
            myScreen = Screen.FromControl(f);

            string CurrentScreenDevice = myScreen.DeviceName.ToString();

            if (f.Name != LastFormNameMoveCheck)
            {
                LastFormNameMoveCheck = f.Name;
                LastFormMonitorMoveCheck = CurrentScreenDevice;
                LastFormMonitorMoveWidth = myScreen.WorkingArea.Width;
                LastFormMonitorMoveHeight = myScreen.WorkingArea.Height;
                return false;
            }
            else if ((f.Name == LastFormNameMoveCheck && LastFormMonitorMoveCheck != CurrentScreenDevice))
            {
                // A monitor with the same working area size needs no rescale, so only the device
                // name is updated.
                if (LastFormMonitorMoveWidth == myScreen.WorkingArea.Width && LastFormMonitorMoveHeight == myScreen.WorkingArea.Height)
                {
                    LastFormMonitorMoveCheck = CurrentScreenDevice;
                    return false;
                }



                // The factor is the smaller of the height and width ratios, so the form fits in
                // both directions. Moving from 1920 by 1040 to 2560 by 1400 gives a height ratio
                // of 1.346 and a width ratio of 1.333, so 1.333 is used.
                double AmountToResizeThisFormFormMove = DetermineAmountToResizeFormForFormMove(
                    LastFormMonitorMoveWidth, LastFormMonitorMoveHeight,
                    myScreen.WorkingArea.Width, myScreen.WorkingArea.Height);
                string msg = "You are moving this form to a monitor with different dimensions:" +
                    "\r\n\r\nLast monitor width = " + LastFormMonitorMoveWidth +
                    "\r\nNew monitor width = " + myScreen.WorkingArea.Width +
                    "\r\n\r\nLast monitor height = " + LastFormMonitorMoveHeight +
                    "\r\nNew monitor height = " + myScreen.WorkingArea.Height;
                msg = msg + "\r\n\r\nDo you wish to scale this form to " + AmountToResizeThisFormFormMove + 
                    ",  to keep the form at the same relative screen size?";
                // The state is updated before asking, so a declined rescale is not asked again on
                // the next move event on the same monitor.
                LastFormNameMoveCheck = f.Name;
                LastFormMonitorMoveCheck = CurrentScreenDevice;
                LastFormMonitorMoveWidth = myScreen.WorkingArea.Width;
                LastFormMonitorMoveHeight = myScreen.WorkingArea.Height;
                if (ResizeForm)
                {
                    if (AskBeforeResizing)
                    {
                                                System.Media.SystemSounds.Beep.Play();
                        DialogResult dr1 = MessageBox.Show(msg, "Rescale Form?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);


                        if (dr1 == DialogResult.No)
                            return true;
                    }
                    // Only the client size changes here; this method does not rescale controls. An
                    // 800 by 600 client with a factor of 1.333 becomes 1066 by 800.
                    f.ClientSize = new Size(
                   (int)(f.ClientSize.Width * AmountToResizeThisFormFormMove),
                   (int)(f.ClientSize.Height * AmountToResizeThisFormFormMove));


                }
                return true;
            }
            else return false ;

        }
        /// <summary>
        /// Both branches keep the smaller of the two ratios, so the rule is the same for growing
        /// and shrinking.
        /// </summary>
        private static double DetermineAmountToResizeFormForFormMove(int LastFormMonitorMoveWidth, int LastFormMonitorMoveHeight,
            int CurrentMonWidth, int CurrentMonHeight)
        {
            double d1 = 1;
            d1 = (float)CurrentMonHeight / (float)LastFormMonitorMoveHeight;
            if (d1 > 1)
            {
                if (((float)CurrentMonWidth / (float)LastFormMonitorMoveWidth) < d1)
                {
                    d1 = (float)CurrentMonWidth / (float)LastFormMonitorMoveWidth;
                }
            }
            else
            {
                if (((float)CurrentMonWidth / (float)LastFormMonitorMoveWidth) < d1)
                {
                    d1 = (float)CurrentMonWidth / (float)LastFormMonitorMoveWidth;
                }
            }
            return d1;
        }
        #endregion



        /// <summary>
        /// Fits ctl vertically against referenceControl: either centered within its height, or
        /// inset by VerticalOffset at top and bottom, then its font is shrunk to fit. The
        /// reference's Top is in its own parent's coordinates, so the two controls line up only
        /// when they share a parent.
        /// </summary>
        public static void PositionControlOnControlVerticalOffset(Control ctl, Control referenceControl, int VerticalOffset=1, bool CenterVertically=false)
        {
            if (CenterVertically)
            {
                // A control as tall as the reference or taller is made 2 pixels shorter. Centering
                // a 20 pixel control on a 30 pixel reference at Top 10 gives Top 15.
                if (ctl.Height>=referenceControl.Height) ctl.Height = referenceControl.Height - 2;
                double DesiredTopDouble =  ((referenceControl.Height - ctl.Height) / 2d) + referenceControl.Top;
                ctl.Top = (int)DesiredTopDouble;
            }
            else
            {
                // With an offset of 1, a 30 pixel reference gives a height of 28 and a Top one
                // pixel below the reference's Top.
                ctl.Height = referenceControl.Height - (VerticalOffset * 2);
                ctl.Top = referenceControl.Top + VerticalOffset;
            }
            // The font is measured against the control's new height, so it shrinks only if the new
            // height no longer fits it.
            ScaleDownFontToContrlSize( ctl );
        }






    }
}
