/*
 * Shows one price history at a time as a stacked chart painted straight onto the form, with text
 * statistics beside it. The price panel holds closes, 50- and 200-row moving averages and a
 * 188-row trend line; below it come a 100-row high/low age panel, volume with an on-balance line,
 * and the growth rates of the two averages. StartDrawingGraph is the entry point for every redraw:
 * it loads a history through MainWorker, puts the first row of the GraphRange-year window into
 * StartingGraphNumber, repaints the form, then calls DrawLines, which reads MainWorker's arrays
 * and draws each panel in turn. The panels share yMin, yMax and the per-row x step, so DrawGraph
 * must run while yMin and yMax still hold the price range. Navigation handlers move GCounter
 * through MainWorker's symbol list, or through the filter list, and redraw. Other buttons copy the
 * form image or the statistics text to the clipboard, or pass the text to a Discord sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmGraph : Form
    {
        /// <summary>
        /// Index into MainWorker's parallel per-symbol arrays (Symbols, Name, Category,
        /// InvestmentType, Shares, Close). Navigation handlers move it, and StartDrawingGraph reads
        /// it when no symbol string is in play. It is public and is first read when timer1 fires.
        /// </summary>
        public int GCounter = 0;
        /// <summary>
        /// Holds a symbol typed into Find that is not in MainWorker.Symbols. While it is non-empty,
        /// StartDrawingGraph draws it on every call made without an argument, including after Next,
        /// Previous, a range change or a resize. Find clears it when the typed symbol is in the
        /// list.
        /// </summary>
        public string symbolToDraw = "";
        /// <summary>
        /// yMin and yMax hold the vertical range of whichever panel DrawLines is drawing. Each
        /// panel overwrites them, and DrawGraph labels the y axis from whatever they hold at the
        /// moment it is called.
        /// </summary>
        double yMax = 0;
        double yMin = 1000000;
        /// <summary>
        /// Last pointer position over the form, stored by MouseMove. MouseClick draws its marker at
        /// MouseX rather than at the click's own coordinates.
        /// </summary>
        int MouseX = 0;
        int MouseY = 0;
        /// <summary>
        /// Both date fields are out targets of the TryParse calls in DrawLines, so these initial
        /// values are replaced there; nothing in this class reads them.
        /// </summary>
        private DateTime StartDate = Convert.ToDateTime("2012/11/24 06:49");
        private DateTime EndDate = Convert.ToDateTime("2012/11/25 0:49");
        /// <summary>
        /// Years of history shown. The default of 3 matches the combo box's initial "3 year" text,
        /// and cmbYears_SelectedIndexChanged sets it.
        /// </summary>
        public int GraphRange = 3;
        /// <summary>
        /// Index of the first history row inside the window. Every loop, array size and x position
        /// in DrawLines is relative to it, so row StartingGraphNumber plots at the left edge.
        /// </summary>
        private int StartingGraphNumber = 0;
        /// <summary>
        /// When non-empty, Next and Previous step through these symbols in list order instead of
        /// through every MainWorker entry.
        /// </summary>
        public List<string> fltrSymbolList = new List<string>();

        private Button button1;

        public frmGraph()
        {
            // InitializeComponent also enables timer1 with a 50 ms interval, so the first graph is
            // drawn on its first tick rather than here.
            InitializeComponent();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmGraph_Load(object sender, EventArgs e)
        {
            // The 1904 and 1014 passed here are the same as the ClientSize set in
            // InitializeComponent.
            FormResize.Resize(this, 1, 0, 1904, 1014, false, true, "", false);
        }

        /// <summary>
        /// Writes the axis labels: eleven y labels spread evenly over yMin..yMax, and nineteen date
        /// labels spread across the window's rows. DrawLines calls it right after fixing the price
        /// range and before the later panels reuse yMin and yMax, so the labels show prices.
        /// Calling it at another point would label the axis with another panel's range.
        /// </summary>
        private void DrawGraph()
        {
            lblY0.Text = yMin.ToString("N2");
            // Each label adds k tenths of the range to yMin. With yMin 50 and yMax 150, lblY1
            // reads 60.00 and lblY10 reads 150.00.
            lblY1.Text = ((yMax - yMin) / 10 * 1 + yMin).ToString("N2");
            lblY2.Text = ((yMax - yMin) / 10 * 2 + yMin).ToString("N2");
            lblY3.Text = ((yMax - yMin) / 10 * 3 + yMin).ToString("N2");
            lblY4.Text = ((yMax - yMin) / 10 * 4 + yMin).ToString("N2");
            lblY5.Text = ((yMax - yMin) / 10 * 5 + yMin).ToString("N2");
            lblY6.Text = ((yMax - yMin) / 10 * 6 + yMin).ToString("N2");
            lblY7.Text = ((yMax - yMin) / 10 * 7 + yMin).ToString("N2");
            lblY8.Text = ((yMax - yMin) / 10 * 8 + yMin).ToString("N2");
            lblY9.Text = ((yMax - yMin) / 10 * 9 + yMin).ToString("N2");
            lblY10.Text = ((yMax - yMin) / 10 * 10 + yMin).ToString("N2");

            // With no rows loaded the date labels keep their previous text, since CloseDate has
            // nothing to index.
            if (MainWorker.HistoryCounter > 0)
            {
                // rowSpan holds the number of row steps in the visible window. Label k uses row
                // StartingGraphNumber + floor(span * k / 18). For example, a span of 756 puts
                // lblX9 on row 378.
                double rowSpan = MainWorker.HistoryCounter - 1 - StartingGraphNumber;

                // The rightmost label takes the newest row directly, which is the k = 18 case of
                // the rule above, because rowSpan plus StartingGraphNumber is HistoryCounter - 1.
                // Convert.ToDateTime throws on a date string it cannot parse.
                lblX18.Text = Convert.ToDateTime(MainWorker.CloseDate[MainWorker.HistoryCounter - 1]).ToString("MM/dd/yy");
                lblX17.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 17) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX16.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 16) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX15.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 15) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX14.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 14) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX13.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 13) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX12.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 12) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX11.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 11) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX10.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 10) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX9.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 9) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX8.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 8) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX7.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 7) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX6.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 6) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX5.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 5) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX4.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 4) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX3.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 3) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX2.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 2) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX1.Text = Convert.ToDateTime(MainWorker.CloseDate[(int)(rowSpan / 18 * 1) + StartingGraphNumber]).ToString("MM/dd/yy");
                lblX0.Text = Convert.ToDateTime(MainWorker.CloseDate[StartingGraphNumber]).ToString("MM/dd/yy");
            }
        }
        /// <summary>
        /// Recomputes and draws everything for the history currently loaded in MainWorker; symbol
        /// is used only for the title of an entry outside the symbol list. Drawing goes through
        /// CreateGraphics, so nothing is kept: any repaint erases it, which is why
        /// StartDrawingGraph calls Refresh first and ResizeEnd redraws. Panels from top to bottom
        /// are price (lblXTop to lblX), high/low ages (to lblXMarksTheSpot), volume and on-balance
        /// volume (to lblXVolume), and growth rates (to lblAbsoluteBottom).
        /// </summary>
        private void DrawLines(string symbol = "")
        {
            // Every statistic label is blanked first. A statistic whose row threshold the new
            // history does not reach then shows empty instead of the previous symbol's value.
            lblChartedPE.Text = "";
            lblPSR.Text = "";
            lblMomentum.Text = "";
            lblTitle.Text = "";
            lblMomentum.Text = "";
            lbl90DayRet.Text = "";
            lbl90OBV.Text = "";
            lblVol3090.Text = "";
            lbl90DayTrendQuality.Text = "";
            lblAroon.Text = "";
            lblDEDayys.Text = "";
            lblChartedPE.Text = "";
            lblYield.Text = "";

            if (MainWorker.HistoryCounter > 0)
            {
                // A history of one row has no previous close, so its change shows as 0.
                double dayChange = MainWorker.HistoryCounter > 1 ? (MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] - MainWorker.ClosePrice[MainWorker.HistoryCounter - 2]) / MainWorker.ClosePrice[MainWorker.HistoryCounter - 2] : 0;
                // The title also becomes the window text, which both the clipboard and the Discord
                // exports start with. Its change compares the newest close with the one before:
                // closes of 100 then 102 give 2.00%.
                string title =
                    MainWorker.Symbols[GCounter] + "   " +
                    MainWorker.Name[GCounter] + "   " +
                    MainWorker.Category[GCounter] + "   " +
                    MainWorker.ClosePrice[MainWorker.HistoryCounter - 1].ToString("C2") + "   " +
                    dayChange.ToString("P2") + "   " +
                    MainWorker.CloseDate[MainWorker.HistoryCounter - 1];
                // An entry drawn by symbol string has no index in the symbol list, so its title
                // leaves out the name and category fields that GCounter would point at.
                if (symbol != "")
                    title =
                    symbol + "   " +
                    MainWorker.ClosePrice[MainWorker.HistoryCounter - 1].ToString("C2") + "   " +
                    dayChange.ToString("P2") + "   " +
                    MainWorker.CloseDate[MainWorker.HistoryCounter - 1];

                Text = title;
                lblTitle.Text = title;

                // The five-year figure needs more than 1260 rows. It passes the close 1260 rows
                // before the end, the newest close and 5 to MainWorker.CompoundAnnualGrowthRate;
                // with fewer rows the label is hidden.
                if (MainWorker.HistoryCounter > 1260)
                {
                    lblPSR.Visible = true;
                    double fiveYrRet = MainWorker.CompoundAnnualGrowthRate(MainWorker.ClosePrice[MainWorker.HistoryCounter - 1260],
                        MainWorker.ClosePrice[MainWorker.HistoryCounter - 1], 5);
                    lblPSR.Text = "5 Yr Ret: " + fiveYrRet.ToString("P1");
                }
                else
                    lblPSR.Visible = false;
                // More than 101 rows are required so that the reads at HistoryCounter - 92 below
                // stay in range.
                if (MainWorker.HistoryCounter > 101)
                {
                    // Each end of the 90-row return is the average of three closes, which damps a
                    // single-day spike. Starting closes of 100, 101 and 99 (mean 100) and ending
                    // closes of 110, 111 and 109 (mean 110) give 10.0%.
                    double start90 = (MainWorker.ClosePrice[MainWorker.HistoryCounter - 90] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 1 - 90] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 2 - 90]) / 3;
                    double end = (MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 2] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 3]) / 3;
                    double result = (end - start90) / start90;
                    lbl90DayRet.Text = "90 Day Ret: " + result.ToString("P1");
                    lbl90OBV.Text = "90 Day OBV: " + MainWorker.Calculate90DayOBV().ToString("P1");
                    lblVol3090.Text = "Vol 30 / 90: " + MainWorker.Calculate3090AvgVolume().ToString("P1");
                    lblAroon.Text = "Aroon: " + MainWorker.AroonResult();
                }
                // These two labels are filled for any non-empty history, unlike the guarded
                // statistics above.
                lblDEDayys.Text = "DE Days: " + MainWorker.CalculateShortAverageRateChange();
                lblMomentum.Text = "Momentum: " + MainWorker.MomentumScore();

                // These labels are hidden and the two buttons disabled for every history.
                lblPE.Visible = false;
                lblEPSProjected.Visible = false;
                lblRecommendation.Visible = false;
                lblAnalTgt.Visible = false;
                btnFinancialData.Enabled = false;
                btnProjection.Enabled = false;
                lblValueGwth.Visible = false;
                // DoEvents processes pending messages so the label changes above are painted
                // before the direct drawing below occupies the UI thread.
                Application.DoEvents();


                // FG and p1a are disposed at the end of the non-empty branch.
                Graphics FG = CreateGraphics();


                Pen p1a = new Pen(Color.Gray, 1);
                p1a.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // Dotted grid lines run across the plot at the vertical centre of each y label, so
                // lines and values line up. Every line uses lblY1's height, which all the y labels
                // share in the designer.
                FG.DrawLine(p1a, lblX.Left, lblY1.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY1.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY2.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY2.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY3.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY3.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY4.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY4.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY5.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY5.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY6.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY6.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY7.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY7.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY8.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY8.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY9.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY9.Top + lblY1.Height / 2);
                FG.DrawLine(p1a, lblX.Left, lblY10.Top + lblY1.Height / 2, lblX.Left + lblX.Width, lblY10.Top + lblY1.Height / 2);
                // An extra grid line runs midway between the tops of lblXVolume and
                // lblAbsoluteBottom, across the growth-rate panel.
                FG.DrawLine(p1a, lblX.Left, (lblAbsoluteBottom.Top + lblXVolume.Top) / 2, lblX.Left + lblX.Width, (lblAbsoluteBottom.Top + lblXVolume.Top) / 2);



                // A single row has no line to draw.
                if (MainWorker.HistoryCounter > 1)
                {
                    // The row at index 1 and the newest row must both parse as dates before any
                    // chart is drawn. The parsed values go into the date fields and are not used
                    // further here.
                    bool b3 = DateTime.TryParse(MainWorker.CloseDate[1], out EndDate);
                    bool b4 = DateTime.TryParse(MainWorker.CloseDate[MainWorker.HistoryCounter - 1], out StartDate);

                    if (b3 && b4)
                    {
                        // The price range is rebuilt from the window alone, so rows before
                        // StartingGraphNumber never stretch the scale.
                        yMin = 10000000;
                        yMax = 0;

                        for (int i = StartingGraphNumber; i < MainWorker.HistoryCounter; i++)
                        {
                            if (MainWorker.ClosePrice[i] < yMin) yMin = MainWorker.ClosePrice[i];
                            if (MainWorker.ClosePrice[i] > yMax) yMax = MainWorker.ClosePrice[i];
                        }
                        // A flat window, as for a constant-price fund, gets a range of 1 either side, so the
                        // scale stays finite and the line sits in the middle.
                        if (yMax == yMin) { yMin -= 1; yMax += 1; }

                        // Horizontal pixels per row: the 1800-pixel plot width of the designer
                        // layout split over the window's rows, so 756 rows give about 2.38. Row
                        // StartingGraphNumber + n plots at lblX.Left + n * xIncrement.
                        double xIncrement = Convert.ToSingle(Convert.ToSingle(lblYRight.Location.X - lblY.Location.X) / (MainWorker.HistoryCounter - StartingGraphNumber));
                        // Pixels per price unit over the price panel, which is 507 pixels high in
                        // the designer layout. Prices from 50 to 150 give 5.07, and a close of 120
                        // lands at 532 - 70 * 5.07, about y 177.
                        double yIncrement = (lblX.Top - lblXTop.Top) / (yMax - yMin);

                        DrawGraph();


                        // The first point sits one pixel inside the left edge; later points are
                        // placed by row offset from lblX's left.
                        int startX = lblX.Location.X + 1;
                        int startY = Convert.ToInt32(lblX.Top - ((MainWorker.ClosePrice[StartingGraphNumber] - yMin) * yIncrement));

                        int endX = 0;
                        int endY = 0;


                        // Width of the price, high/low and volume lines; the average and trend
                        // lines use width 1.
                        int width = 2;


                        // rowOffset counts rows from StartingGraphNumber and doubles as the x step
                        // count.
                        int rowOffset = 1;


                        // Running state for each average: the sum holds the latest count closes
                        // once it is full, and startX/startY hold the last average point drawn. A
                        // startY of 0 means no point has been drawn yet.
                        int count50 = 50;
                        int startX50 = startX;
                        int startY50 = 0;
                        int endX50 = 0;
                        int endY50 = 0;
                        double total50 = 0;

                        int count200 = 200;
                        int startX200 = startX;
                        int startY200 = 0;
                        int endX200 = 0;
                        int endY200 = 0;
                        double total200 = 0;


                        // Slots are indexed by rowOffset and stay zero until a moving average has
                        // two consecutive values.
                        double[] Growth50Avg = new double[MainWorker.HistoryCounter - StartingGraphNumber + 1];
                        double[] Growth200Avg = new double[MainWorker.HistoryCounter - StartingGraphNumber + 1];

                        // Previous full-window sums, used to turn each new sum into a one-step
                        // growth rate; 0 means there is no earlier sum.
                        double last50 = 0;
                        double last200 = 0;


                        rowOffset = 1;
                        // Walks every window row after the first, drawing one price segment per
                        // row and updating both averages in the same pass.
                        for (int i = StartingGraphNumber + 1; i < MainWorker.HistoryCounter; i++)
                        {
                            endX = (int)(xIncrement * rowOffset + lblX.Location.X);
                            double checkYValue = (float)lblX.Top - ((float)((MainWorker.ClosePrice[i] - yMin)) * yIncrement);
                            endY = Convert.ToInt32(checkYValue);

                            // A pen is created and disposed for every segment.
                            Pen p1 = new Pen(Color.DeepSkyBlue, width);

                            FG.DrawLine(p1, startX, startY, endX, endY);
                            p1.Dispose();

                            startX = endX;
                            startY = endY;

                            // The sums start with row StartingGraphNumber + 1, so the first 50-row
                            // average covers rows +1 to +50 and is plotted at rowOffset 50.
                            total50 = total50 + MainWorker.ClosePrice[i];
                            total200 = total200 + MainWorker.ClosePrice[i];


                            // Once 50 closes are summed, the average is plotted at the current x.
                            // The first average point only sets startY50, so the green line begins
                            // at the second point.
                            if (rowOffset >= count50 && total50 > 0)
                            {
                                endX50 = endX;
                                checkYValue = (float)lblX.Top - ((float)((total50 / count50 - yMin)) * yIncrement);
                                endY50 = Convert.ToInt32(checkYValue);

                                if (startY50 > 0)
                                {
                                    p1 = new Pen(Color.Green, 1);
                                    FG.DrawLine(p1, startX50, startY50, endX50, endY50);
                                    p1.Dispose();
                                }

                                startX50 = endX50;
                                startY50 = endY50;
                                // Because the divisor is fixed, the change in the sum equals the
                                // change in the average: sums of 5000 then 5010 store 0.002. The
                                // first growth value appears at rowOffset 51, the slot the bottom
                                // panel starts from.
                                if (last50 > 0)
                                    Growth50Avg[rowOffset] = (total50 - last50) / last50;
                                last50 = total50;
                                // Dropping the oldest close, row i - 49, leaves 49 closes in the
                                // sum for the next row to complete. At rowOffset 50 this removes
                                // row StartingGraphNumber + 1.
                                total50 = total50 - MainWorker.ClosePrice[i - count50 + 1];
                            }

                            // The 200-row average uses the same scheme, drawn in brown, with its
                            // first growth value at rowOffset 201.
                            if (rowOffset >= count200 && total200 > 0)
                            {
                                endX200 = endX;
                                checkYValue = (float)lblX.Top - ((float)((total200 / count200 - yMin)) * yIncrement);
                                endY200 = Convert.ToInt32(checkYValue);

                                if (startY200 > 0)
                                {
                                    p1 = new Pen(Color.Brown, 1);
                                    FG.DrawLine(p1, startX200, startY200, endX200, endY200);
                                    p1.Dispose();
                                }


                                startX200 = endX200;
                                startY200 = endY200;
                                if (last200 > 0)
                                    Growth200Avg[rowOffset] = (total200 - last200) / last200;
                                last200 = total200;
                                total200 = total200 - MainWorker.ClosePrice[i - count200 + 1];
                            }


                            rowOffset++;
                        }


                        // The trend statistics and line need more than 188 rows. StartingPrice and
                        // EndingPrice come from MainWorker.LineOfBestFitDataCalculation, and a
                        // StartingPrice of 0 skips the labels.
                        if (MainWorker.HistoryCounter > 188)
                        {
                            double StartingPrice = 0;
                            double EndingPrice = 0;

                            MainWorker.LineOfBestFitDataCalculation(188, out StartingPrice, out EndingPrice);
                            if (StartingPrice > 0)
                            {
                                // Trend return compares the two ends of the line; Ret to LoBF
                                // compares its end with the newest close. A start of 100 and an
                                // end of 120 give 20.0%, and with a newest close of 110 the second
                                // label shows 9.1%.
                                lblChartedPE.Text = "9 Mo Trend Ret: " +
                                    ((EndingPrice - StartingPrice) / StartingPrice).ToString("P1");

                                lblYield.Text = "Ret to LoBF: " +
                                    ((EndingPrice - MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]) / MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]).ToString("P1");

                                lblChartedPE.Visible = true;
                            }


                            // The dotted line is drawn only when both ends are positive; it climbs
                            // by one 188th of the change per step.
                            if (StartingPrice > 0 && EndingPrice > 0)
                            {
                                double step = (EndingPrice - StartingPrice) / 188;

                                double progressingPrice = StartingPrice;

                                // The line is anchored to the right edge. Its first point is 189 x
                                // steps left of lblYRight, and segment i ends (188 - i) steps left
                                // of it at price StartingPrice + i * step.
                                startX = (int)(lblYRight.Location.X - (189 * xIncrement));
                                startY = Convert.ToInt32(lblX.Top - ((progressingPrice - yMin) * yIncrement));


                                for (int i = 0; i < 188; i++)
                                {
                                    endX = (int)(lblYRight.Location.X - ((188 - i) * xIncrement));
                                    endY = Convert.ToInt32(lblX.Top - ((progressingPrice - yMin) * yIncrement));
                                    Pen p1 = new Pen(Color.Wheat, 1);
                                    p1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                                    // Segments whose end falls on or beyond the price panel's top
                                    // or bottom line are skipped, so a steep trend does not spill
                                    // into other panels; the position still advances.
                                    if (endY < lblX.Top && endY > lblXTop.Top)
                                        FG.DrawLine(p1, startX, startY, endX, endY);
                                    p1.Dispose();
                                    startX = endX;
                                    startY = endY;
                                    progressingPrice = progressingPrice + step;
                                }


                                // The variance figure comes from
                                // MainWorker.TrendQualityEvaluation, given the same two ends and
                                // the 188-row count.
                                lbl90DayTrendQuality.Text = "9 Mo Trend Variance: " + MainWorker.TrendQualityEvaluation(StartingPrice, EndingPrice, 188).ToString("P1");


                                Application.DoEvents();
                            }
                        }

                        // The high/low panel needs more than 103 window rows, because its plot
                        // starts at row offset 101 and reads Highrank[101].
                        if (MainWorker.HistoryCounter - StartingGraphNumber > 103)
                        {
                            // This panel uses a fixed scale of 0 to 100. The price range is no
                            // longer needed here, since DrawGraph has already run.
                            yMax = 100;
                            yMin = 0;
                            // For each row offset, Highrank and Lowrank hold 100 minus the age in
                            // rows of the tracked highest and lowest close.
                            double[] Highrank = new double[MainWorker.HistoryCounter - StartingGraphNumber + 1];
                            double[] Lowrank = new double[MainWorker.HistoryCounter - StartingGraphNumber + 1];

                            // highValue starts at 0 and lowValue at 10,000,000, so a first close
                            // between those bounds sets both extremes with age 0.
                            double highValue = 0;
                            double lowValue = 10000000;

                            int highPoint = 0;
                            int lowPoint = 0;

                            // aroon is the lookback length of 100 rows; highPoint and lowPoint
                            // count the rows since the current extreme.
                            double aroon = 100;
                            rowOffset = 0;

                            for (int i = StartingGraphNumber; i < MainWorker.HistoryCounter; i++)
                            {

                                // A new low resets its age to 0. Otherwise, once the stored low is
                                // more than 100 rows old, it has left the lookback and the low is
                                // searched for again.
                                if (MainWorker.ClosePrice[i] < lowValue || lowPoint > aroon)
                                {
                                    if (MainWorker.ClosePrice[i] < lowValue)
                                    {
                                        lowValue = MainWorker.ClosePrice[i];
                                        lowPoint = 0;
                                    }
                                    else
                                    {
                                        double calculateLow = 10000000;
                                        int calculatePoint = 100;
                                        // The rescan covers the 101 rows before i, from o = i - 1
                                        // down to i - 101, nearest first. The strict comparison
                                        // keeps the nearest of equal closes, and calculatePoint is
                                        // that row's age, i - o.
                                        for (int o = i - 1; o > i - aroon - 2; o--)
                                        {
                                            if (MainWorker.ClosePrice[o] < calculateLow)
                                            {
                                                calculateLow = MainWorker.ClosePrice[o];
                                                calculatePoint = i - o;
                                            }
                                        }
                                        lowValue = calculateLow;
                                        lowPoint = calculatePoint;
                                    }
                                }
                                // Highs follow the same rule, and their rescan likewise keeps the
                                // nearest of equal highest closes.
                                if (MainWorker.ClosePrice[i] > highValue || highPoint > aroon)
                                {
                                    if (MainWorker.ClosePrice[i] > highValue)
                                    {
                                        highValue = MainWorker.ClosePrice[i];
                                        highPoint = 0;
                                    }
                                    else
                                    {
                                        double calculateTop = 0;
                                        int calculatePoint = 100;
                                        for (int o = i - 1; o > i - aroon - 2; o--)
                                        {
                                            if (MainWorker.ClosePrice[o] > calculateTop)
                                            {
                                                calculateTop = MainWorker.ClosePrice[o];
                                                calculatePoint = i - o;
                                            }
                                        }
                                        highValue = calculateTop;
                                        highPoint = calculatePoint;
                                    }
                                }

                                // (100 - age) / 100 * 100 is simply 100 - age: a high set 30 rows
                                // ago scores 70, and a high set on this row scores 100.
                                Highrank[rowOffset] = ((aroon - highPoint) / aroon) * aroon;
                                Lowrank[rowOffset] = ((aroon - lowPoint) / aroon) * aroon;

                                // Ages advance after the values are stored, so the row that sets
                                // an extreme records age 0 and the next row sees 1.
                                rowOffset++;
                                highPoint++;
                                lowPoint++;
                            }

                            // The panel spans from one pixel below lblX to one pixel above
                            // lblXMarksTheSpot, 97 pixels in the designer layout, so each point is
                            // 0.97 pixels.
                            yIncrement = (float)((float)(lblXMarksTheSpot.Top - 1) - (float)(lblX.Top + 1)) / 100;

                            // The green high line starts at row offset 101 and runs to the
                            // window's last row.
                            startX = (int)(xIncrement * 101 + lblX.Left);
                            startY = Convert.ToInt32(lblXMarksTheSpot.Top - ((Highrank[101] - yMin) * yIncrement));


                            for (int i = 101; i < MainWorker.HistoryCounter - StartingGraphNumber; i++)
                            {
                                endX = (int)(xIncrement * i + lblX.Left);
                                double checkYValue = (float)lblXMarksTheSpot.Top - ((float)((Highrank[i] - yMin)) * yIncrement);
                                endY = Convert.ToInt32(checkYValue);

                                Pen p1 = new Pen(Color.Green, width);

                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;

                            }
                            // The red low line repeats the same walk from the same offset.
                            startX = (int)(xIncrement * 101 + lblX.Left);
                            startY = Convert.ToInt32(lblXMarksTheSpot.Top - ((Lowrank[101] - yMin) * yIncrement));


                            for (int i = 101; i < MainWorker.HistoryCounter - StartingGraphNumber; i++)
                            {
                                endX = (int)(xIncrement * i + lblX.Left);
                                double checkYValue = (float)lblXMarksTheSpot.Top - ((float)((Lowrank[i] - yMin)) * yIncrement);
                                endY = Convert.ToInt32(checkYValue);

                                Pen p1 = new Pen(Color.Red, width);

                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;

                            }
                        }

                        // Volume uses 0 as its floor and the window's largest volume as its top.
                        yMax = 0;
                        yMin = 0;
                        for (int i = StartingGraphNumber; i < MainWorker.HistoryCounter; i++)
                        {
                            if (MainWorker.CloseVolume[i] > yMax)
                            {
                                yMax = MainWorker.CloseVolume[i];
                            }
                        }
                        // A window of all-zero volumes skips the volume line, which also avoids
                        // dividing by a zero range.
                        if (yMax > 0)
                        {
                            // Pixels per share over the 146-pixel band between lblXMarksTheSpot
                            // and lblXVolume. With a peak of 2,000,000, a volume of 1,000,000
                            // plots 73 pixels above lblXVolume.
                            yIncrement = (lblXVolume.Top - lblXMarksTheSpot.Top) / (yMax - yMin);
                            startX = lblX.Location.X + 1;
                            startY = Convert.ToInt32(lblXVolume.Top - (MainWorker.CloseVolume[StartingGraphNumber] - yMin) * yIncrement);


                            rowOffset = 0;
                            // The loop starts at row offset 0, so its first segment joins the
                            // start point, one pixel inside the edge, to the left edge itself.
                            for (int i = StartingGraphNumber; i < MainWorker.HistoryCounter; i++)
                            {
                                endX = (int)(xIncrement * rowOffset + lblX.Location.X);
                                double checkYValue = (float)lblXVolume.Top - ((float)((MainWorker.CloseVolume[i] - yMin)) * yIncrement);
                                endY = Convert.ToInt32(checkYValue);

                                Pen p1 = new Pen(Color.BurlyWood, width);
                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;
                                rowOffset++;
                            }
                        }

                        // On-balance volume is drawn in the same band, scaled between its own
                        // lowest and highest running values. Both bounds start at 0 because the
                        // running total begins at OBValue[0] = 0.
                        yMax = 0;
                        yMin = 0;

                        double[] OBValue = new double[MainWorker.HistoryCounter - StartingGraphNumber + 1];
                        rowOffset = 1;
                        for (int i = StartingGraphNumber + 1; i < MainWorker.HistoryCounter; i++)
                        {
                            // A rising close adds the row's volume, and a falling or unchanged
                            // close subtracts it. Volumes of 300, 200 and 400 on up, down and up
                            // rows give totals of 300, 100 and 500.
                            if (MainWorker.ClosePrice[i] > MainWorker.ClosePrice[i - 1])
                            {
                                OBValue[rowOffset] = OBValue[rowOffset - 1] + MainWorker.CloseVolume[i];
                                if (OBValue[rowOffset] > yMax) yMax = OBValue[rowOffset];
                            }
                            else
                            {
                                OBValue[rowOffset] = OBValue[rowOffset - 1] - MainWorker.CloseVolume[i];
                                if (OBValue[rowOffset] < yMin) yMin = OBValue[rowOffset];
                            }
                            rowOffset++;
                        }

                        // The line is drawn only if the running total rose above 0 at some row.
                        if (yMax > 0)
                        {
                            // Totals ranging from -500 to 1500 give 146 / 2000 = 0.073 pixels per
                            // unit, placing 0 about 36.5 pixels above lblXVolume.
                            yIncrement = (lblXVolume.Top - lblXMarksTheSpot.Top) / (yMax - yMin);
                            startX = lblX.Location.X + 1;
                            startY = Convert.ToInt32(lblXVolume.Top - (OBValue[0] - yMin) * yIncrement);

                            // rowOffset now equals the window's row count, so every stored total
                            // is plotted.
                            for (int i = 0; i < rowOffset; i++)
                            {
                                endX = (int)(xIncrement * i + lblX.Location.X);
                                double checkYValue = (float)lblXVolume.Top - ((float)((OBValue[i] - yMin) * yIncrement));
                                endY = Convert.ToInt32(checkYValue);

                                Pen p1 = new Pen(Color.LightBlue, 1);
                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;
                            }
                        }
                        // The growth panel uses a fixed range, slightly lopsided around 0. Values
                        // outside it are pinned to the panel edges by AverageRateHeightCheck.
                        yMax = 0.00225;
                        yMin = -0.002225;


                        rowOffset = 1;
                        // 157 pixels over a 0.004475 span is about 35,084 pixels per unit, so a
                        // growth of 0.001 plots at 934 - 0.003225 * 35,084, about y 821.
                        yIncrement = (lblAbsoluteBottom.Top - lblXVolume.Top) / (yMax - yMin);



                        // The green line needs the array to have more than 51 slots, that is a
                        // window of more than 50 rows. It starts from slot 51, the first growth
                        // value, with its start x at offset 50.
                        if (Growth50Avg.GetLength(0) > count50 + 1)
                        {
                            startX = (int)(lblX.Location.X + 1 + xIncrement * count50);
                            double checkYValue = AverageRateHeightCheck(lblAbsoluteBottom.Top - ((Growth50Avg[count50 + 1] - yMin) * yIncrement));
                            startY = Convert.ToInt32(checkYValue);

                            // Each later slot is clamped the same way before it is drawn.
                            for (int i = count50 + 2; i < MainWorker.HistoryCounter - StartingGraphNumber; i++)
                            {
                                endX = (int)(xIncrement * i + lblX.Location.X);
                                checkYValue = (float)lblAbsoluteBottom.Top - ((float)((Growth50Avg[i] - yMin)) * yIncrement);
                                endY = Convert.ToInt32(AverageRateHeightCheck(checkYValue));

                                Pen p1 = new Pen(Color.Green, 1);
                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;
                            }
                        }

                        // The pink 200-row line follows the same pattern, starting from slot 201.
                        if (Growth200Avg.GetLength(0) > count200 + 1)
                        {
                            startX = (int)(lblX.Location.X + 1 + xIncrement * count200);
                            double checkYValue = AverageRateHeightCheck(lblAbsoluteBottom.Top - ((Growth200Avg[count200 + 1] - yMin) * yIncrement));
                            startY = Convert.ToInt32(checkYValue);

                            for (int i = count200 + 2; i < MainWorker.HistoryCounter - StartingGraphNumber; i++)
                            {
                                endX = (int)(xIncrement * i + lblX.Location.X);
                                checkYValue = (float)lblAbsoluteBottom.Top - ((float)((Growth200Avg[i] - yMin)) * yIncrement);
                                endY = Convert.ToInt32(AverageRateHeightCheck(checkYValue));

                                Pen p1 = new Pen(Color.Pink, 1);
                                FG.DrawLine(p1, startX, startY, endX, endY);
                                p1.Dispose();

                                startX = endX;
                                startY = endY;
                            }
                        }
                    }
                }
                // The pen and the graphics object are released here, after every panel has been
                // drawn.
                p1a.Dispose();
                FG.Dispose();

            }
            else
            {
                // A zero row count is reported in the title, naming either the list symbol or the
                // given one.
                Text = "History file for " + (symbol != "" ? symbol : MainWorker.Symbols[GCounter]) + " not found.";
                lblTitle.Text = Text;
            }
        }

        private void DrawPriceLine(Graphics FG, Pen pen)
        {

        }

        /// <summary>
        /// Clamps a y coordinate to lie strictly inside the growth panel: at or below
        /// lblAbsoluteBottom becomes one pixel above it, and at or above lblXVolume becomes one
        /// pixel below it. With the designer's 777 and 934, y 950 becomes 933 and y 700 becomes
        /// 778.
        /// </summary>
        private double AverageRateHeightCheck(double test)
        {
            if (test >= lblAbsoluteBottom.Top) test = lblAbsoluteBottom.Top - 1;
            if (test <= lblXVolume.Top) test = lblXVolume.Top + 1;
            return test;
        }

        /// <summary>
        /// Disabling the timer on its first tick makes it a one-shot that draws the first graph
        /// once the form is processing messages. ResizeEnd calls this handler directly to redraw.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            StartDrawingGraph();

        }

        /// <summary>
        /// Loads a history and draws it, choosing the argument, else symbolToDraw, else the list
        /// entry at GCounter. After choosing StartingGraphNumber for the window, Refresh repaints
        /// the form to clear the previous direct drawing before DrawLines paints over it.
        /// </summary>
        private void StartDrawingGraph(string symbol = "")
        {
            if (symbol == "" && symbolToDraw != "")
                symbol = symbolToDraw;

            // List entries are opened with their InvestmentType; a symbol from outside the list is
            // opened with an empty type.
            if (symbol == "")
                MainWorker.OpenPriceHistory(MainWorker.Symbols[GCounter], MainWorker.InvestmentType[GCounter]);
            else
                MainWorker.OpenPriceHistory(symbol, "");

            // The cutoff is GraphRange years before now; "All Data" sets GraphRange to 200.
            DateTime grapheStartTime = DateTime.Now.AddYears(GraphRange * -1);
            DateTime historyDate = DateTime.Now;
            StartingGraphNumber = 0;
            // This scans back from the newest row and stops at the first row older than the
            // cutoff, so the range starts on the row after it. Rows are read as oldest first. A
            // date that fails to parse becomes DateTime.MinValue, which is older than any cutoff
            // and ends the scan there. If no row is older, StartingGraphNumber stays 0. If even the
            // newest row is older, the range keeps that newest row.
            for (int i = MainWorker.HistoryCounter - 1; i > 0; i--)
            {
                DateTime.TryParse(MainWorker.CloseDate[i], out historyDate);
                if (historyDate < grapheStartTime)
                {
                    StartingGraphNumber = Math.Min(i + 1, MainWorker.HistoryCounter - 1);
                    break;
                }
            }
            Refresh();
            DrawLines(symbol);
        }

        /// <summary>
        /// Copies the form's on-screen image to the clipboard with the buttons hidden, then shows
        /// them again and returns focus to Done.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            HideButtons();

            // DoEvents lets the hidden buttons disappear from the screen before it is read.
            Application.DoEvents();

            // Bounds is in screen coordinates and includes the window frame, so the copy takes in
            // the title bar and border as well.
            Rectangle rect = this.Bounds;

            CaptureImage(rect.Location, Point.Empty, rect);

            Application.DoEvents();

            ShowButtons();

            button1.Focus();
        }

        /// <summary>
        /// Copies a screen area of SelectionRectangle's size, starting at SourcePoint, into a new
        /// bitmap at DestinationPoint, then puts the bitmap on the clipboard. The bitmap is
        /// disposed when the using block ends, after SetImage has returned.
        /// </summary>
        private void CaptureImage(Point SourcePoint, Point DestinationPoint, Rectangle SelectionRectangle)
        {
            using (Bitmap b = new Bitmap(SelectionRectangle.Width, SelectionRectangle.Height))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.CopyFromScreen(SourcePoint, DestinationPoint, SelectionRectangle.Size);
                }

                Image img = b;

                Clipboard.SetImage(img);
            }
        }

        private void frmGraph_ResizeBegin(object sender, EventArgs e)
        {
            FormResize.UserManualResizeBegin(this);
        }

        private void frmGraph_ResizeEnd(object sender, EventArgs e)
        {
            FormResize.UserManualResizeEnd(this, true, true, false, true);
            // Redraws after a manual resize, because direct drawing does not survive a repaint;
            // the call also leaves timer1 disabled.
            timer1_Tick(sender, e);
        }

        /// <summary>
        /// Without a filter, moves GCounter to the next entry and wraps to 0 with a beep after the
        /// last. With a filter, moves to the symbol after the current one in that list, wrapping to
        /// its first symbol with a beep.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (fltrSymbolList == null || fltrSymbolList.Count == 0)
            {
                GCounter = GCounter + 1;
                if (GCounter >= MainWorker.SymbolCounter)
                {
                    GCounter = 0;
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            else
            {
                // The filter holds symbols, so the current one is looked up by name and the next
                // one is mapped back to an index by a linear scan of MainWorker.Symbols.
                string symbol = MainWorker.Symbols[GCounter];
                string nextsymbol = "";
                for (int i = 0; i < fltrSymbolList.Count; i++)
                {
                    if (fltrSymbolList[i] == symbol)
                    {
                        if (i == fltrSymbolList.Count - 1)
                        {
                            nextsymbol = fltrSymbolList[0];
                            System.Media.SystemSounds.Beep.Play();
                        }
                        else
                        {
                            nextsymbol = fltrSymbolList[i + 1];
                        }
                        break;
                    }
                    // GCounter is set to 0 for each filter entry checked before the match; the
                    // scan below overwrites it only when it finds nextsymbol in the list.
                    GCounter = 0;
                }
                for (int i = 0; i < MainWorker.SymbolCounter; i++)
                {
                    if (MainWorker.Symbols[i] == nextsymbol)
                    {
                        GCounter = i;
                        break;
                    }
                }
            }
            StartDrawingGraph();
        }

        /// <summary>
        /// Maps the combo text to a year count and redraws. "All Data" maps to 200 years, and text
        /// that matches none of the options leaves GraphRange unchanged.
        /// </summary>
        private void cmbYears_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbYears.Text == "1 year")
            {
                GraphRange = 1;
            }
            if (cmbYears.Text == "2 year")
            {
                GraphRange = 2;
            }
            if (cmbYears.Text == "3 year")
            {
                GraphRange = 3;
            }
            if (cmbYears.Text == "4 year")
            {
                GraphRange = 4;
            }
            if (cmbYears.Text == "5 year")
            {
                GraphRange = 5;
            }
            if (cmbYears.Text == "10 year")
            {
                GraphRange = 10;
            }
            if (cmbYears.Text == "All Data")
            {
                GraphRange = 200;
            }
            StartDrawingGraph();
            button1.Focus();
        }

        /// <summary>
        /// cmbYears' visibility stands for the whole button set. Moving below lblAbsoluteBottom
        /// shows the buttons and moving above it hides them, each only when the state would change.
        /// </summary>
        private void frmGraph_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X;
            MouseY = e.Y;
            if (MouseY > lblAbsoluteBottom.Top && cmbYears.Visible == false) ShowButtons();
            if (MouseY < lblAbsoluteBottom.Top && cmbYears.Visible == true) HideButtons();

        }
        /// <summary>
        /// Draws a yellow vertical marker at the last MouseMove x, from lblXTop down to
        /// lblAbsoluteBottom across all four panels; like the chart, it is lost on the next
        /// repaint.
        /// </summary>
        private void frmGraph_MouseClick(object sender, MouseEventArgs e)
        {
            Graphics FG = CreateGraphics();
            Pen p1 = new Pen(Color.Yellow, 1);
            FG.DrawLine(p1, MouseX, lblXTop.Top, MouseX, lblAbsoluteBottom.Top);
            p1.Dispose();
            FG.Dispose();
        }

        /// <summary>
        /// Mirror of Next: wraps to the last entry, or to the last filter symbol, with a beep. With
        /// a filter, GCounter changes only when the scan finds the chosen symbol in the list.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (fltrSymbolList == null || fltrSymbolList.Count == 0)
            {
                GCounter = GCounter - 1;
                if (GCounter < 0)
                {
                    GCounter = MainWorker.SymbolCounter - 1;
                    System.Media.SystemSounds.Beep.Play();
                }
            }
            else
            {
                string symbol = MainWorker.Symbols[GCounter];
                string nextsymbol = "";
                for (int i = 0; i < fltrSymbolList.Count; i++)
                {
                    if (fltrSymbolList[i] == symbol)
                    {
                        if (i == 0)
                        {
                            nextsymbol = fltrSymbolList[fltrSymbolList.Count - 1];
                            System.Media.SystemSounds.Beep.Play();
                        }
                        else
                        {
                            nextsymbol = fltrSymbolList[i - 1];
                        }
                        break;
                    }
                }
                for (int i = 0; i < MainWorker.SymbolCounter; i++)
                {
                    if (MainWorker.Symbols[i] == nextsymbol)
                    {
                        GCounter = i;
                        break;
                    }
                }
            }
            StartDrawingGraph();

        }

        /// <summary>
        /// Advances to the next entry whose InvestmentType is "S". If none follows, it goes to
        /// entry 0 with a beep, whatever that entry's type.
        /// </summary>
        private void btnNextStock_Click(object sender, EventArgs e)
        {
            for (int i = GCounter + 1; i < MainWorker.SymbolCounter; i++)
            {
                if (MainWorker.InvestmentType[i] == "S")
                {
                    GCounter = i;
                    StartDrawingGraph();
                    return;
                }
            }
            GCounter = 0;
            System.Media.SystemSounds.Beep.Play();
            StartDrawingGraph();
        }

        /// <summary>
        /// Opens a modal frmData for the current list symbol; DrawLines disables this button for
        /// every history.
        /// </summary>
        private void btnFinancialData_Click(object sender, EventArgs e)
        {
            frmData f = new frmData();
            f.symbol = MainWorker.Symbols[GCounter];
            f.ShowDialog();
        }

        /// <summary>
        /// Opens a modal frmProjection given the current index; DrawLines also disables this
        /// button.
        /// </summary>
        private void btnProjection_Click(object sender, EventArgs e)
        {
            frmProjection f = new frmProjection();
            f.GCounter = GCounter;
            f.ShowDialog();
        }

        /// <summary>
        /// Advances to the next entry with Shares above 0, falling back to entry 0 with a beep when
        /// none follows.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            for (int i = GCounter + 1; i < MainWorker.SymbolCounter; i++)
            {
                if (MainWorker.Shares[i] > 0)
                {
                    GCounter = i;
                    StartDrawingGraph();
                    return;
                }
            }
            GCounter = 0;
            System.Media.SystemSounds.Beep.Play();
            StartDrawingGraph();


        }

        /// <summary>
        /// After MainWorker.DeleteRecord, the graph is redrawn for whatever entry now has index
        /// GCounter, and focus moves to Next.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            MainWorker.DeleteRecord(GCounter);
            btnNext.Focus();
            StartDrawingGraph();
        }

        /// <summary>
        /// Copies the symbol, name and MainWorker.Close value of the list entry, a blank line, then
        /// the Ret to LoBF text and the PE, EPS and recommendation labels, whose text this class
        /// sets only in the designer. It uses GCounter even while an unlisted symbol is shown.
        /// </summary>
        private void lblTitle_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(MainWorker.Symbols[GCounter] + " " + MainWorker.Name[GCounter] + "  " + MainWorker.Close[GCounter].ToString("C2") + "\r\n\r\n" +
                lblYield.Text.Trim() + "  " + lblPE.Text + "  " + lblEPSProjected.Text + "  " + lblRecommendation.Text);
        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Asks for a symbol and upper-cases it. A listed symbol selects its index and clears
        /// symbolToDraw; any other text stays in symbolToDraw and is drawn by name, so later
        /// redraws without an argument stay on it.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            string symbol = "";
            InputBox.Display("Symbol?", "Symbol?", ref symbol);
            symbol = symbol.ToUpper();
            symbolToDraw = symbol;
            for (int j = 0; j < MainWorker.SymbolCounter; j++)
            {
                if (MainWorker.Symbols[j] == symbol)
                {
                    symbolToDraw = "";
                    GCounter = j;
                    StartDrawingGraph();
                    return;
                }
            }
            StartDrawingGraph(symbol);
        }

        /// <summary>
        /// Hides the bottom button row and the range combo while the pointer is over the plot.
        /// </summary>
        private void HideButtons()
        {
            cmbYears.Visible = false;
            btnGraphToClipboard.Visible = false;
            btnDelete.Visible = false;
            btnFind.Visible = false;
            btnNext.Visible = false;
            btnNextStock.Visible = false;
            btnPrevious.Visible = false;
            button1.Visible = false;
            button3.Visible = false;
            btnStatsToClipboard.Visible = false;
            btnDiscord.Visible = false;
        }
        /// <summary>
        /// Shows them again, apart from btnNextStock, which the designer also leaves hidden.
        /// </summary>
        private void ShowButtons()
        {

            cmbYears.Visible = true;
            btnGraphToClipboard.Visible = true;
            btnDelete.Visible = true;
            btnFind.Visible = true;
            btnNext.Visible = true;
            btnPrevious.Visible = true;
            button1.Visible = true;
            button3.Visible = true;
            btnStatsToClipboard.Visible = true;
            btnDiscord.Visible = true;

        }

        private void lblAbsoluteBottom_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void lblXVolume_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void lblAbsoluteBottom_MouseHover(object sender, EventArgs e)
        {

        }

        private void lblAbsoluteBottom_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the form image as Graph to Clipboard does, builds the same text as Stats to
        /// Clipboard, lets the user pick a channel in frmDiscordSelection, then awaits
        /// DiscordWebhookSender.SendImageToDiscord with the text and the chosen value. An empty
        /// choice ends the handler before sending, leaving focus where it was. Because the handler
        /// is async void, an exception from the send surfaces on the UI thread rather than reaching
        /// a caller.
        /// </summary>
        private async void btnDiscord_Click(object sender, EventArgs e)
        {
            HideButtons();

            Application.DoEvents();

            Rectangle rect = this.Bounds;

            CaptureImage(rect.Location, Point.Empty, rect);

            Application.DoEvents();

            ShowButtons();

            string result = this.Text;
            result = result + "\r\n" + lblPSR.Text + "\r\n" + lblMomentum.Text;
            result = result + "\r\n" + lbl90DayRet.Text +"\r\n" + lbl90OBV.Text + "\r\n" + lblVol3090.Text;
            result = result + "\r\n" + lbl90DayTrendQuality.Text  + "\r\n" + lblChartedPE.Text + "\r\n" + lblAroon.Text+ "\r\n" + lblDEDayys.Text + "\r\n" + lblYield.Text;
            Application.DoEvents();
            frmDiscordSelection frmDiscordSelection = new frmDiscordSelection();
            frmDiscordSelection.ShowDialog();
            string url = frmDiscordSelection.selectedDiscordChannel;
            if (url == "" )
            return;
            await DiscordWebhookSender.SendImageToDiscord(result, url);

            button1.Focus();
        }

        /// <summary>
        /// Joins the window title and ten statistic labels with CRLF. Labels that DrawLines left
        /// blank give empty lines, so each statistic keeps a fixed line number.
        /// </summary>
        private void btnStatsToClipboard_Click(object sender, EventArgs e)
        {
            string result = this.Text;
            result = result + "\r\n" + lblPSR.Text + "\r\n" + lblMomentum.Text;
            result = result + "\r\n" + lbl90DayRet.Text +"\r\n" + lbl90OBV.Text + "\r\n" + lblVol3090.Text;
            result = result + "\r\n" + lbl90DayTrendQuality.Text  + "\r\n" + lblChartedPE.Text + "\r\n" + lblAroon.Text+ "\r\n" + lblDEDayys.Text + "\r\n" + lblYield.Text;
            Clipboard.SetText(result);
            button1.Focus();
        }

        #region Other
        private Button btnGraphToClipboard;
        /// <summary>
        /// One-shot start-up timer; timer1_Tick disables it on its first tick.
        /// </summary>
        private Timer timer1;
        private IContainer components = null;
        private Label lblXDay1;
        private Label lblXDay0;
        /// <summary>
        /// Nineteen date labels, lblX0 to lblX18, filled from left to right by DrawGraph.
        /// </summary>
        private Label lblX18;
        private Label lblX17;
        private Label lblX16;
        private Label lblX15;
        private Label lblX14;
        private Label lblX13;
        private Label lblX12;
        private Label lblX11;
        private Label lblX10;
        private Label lblX9;
        private Label lblX8;
        private Label lblX7;
        private Label lblX6;
        private Label lblX5;
        private Label lblX4;
        private Label lblX3;
        private Label lblX2;
        private Label lblX1;
        private Label lblX0;
        /// <summary>
        /// Eleven price labels, from lblY0 at the bottom to lblY10 at the top; DrawLines also
        /// aligns the grid lines to them.
        /// </summary>
        private Label lblY10;
        private Label lblY9;
        private Label lblY8;
        private Label lblY7;
        private Label lblY6;
        private Label lblY5;
        private Label lblY4;
        private Label lblY3;
        private Label lblY2;
        private Label lblY1;
        private Label lblY0;
        /// <summary>
        /// lblY and lblYRight mark the left and right plot edges; the x distance between them is
        /// the width split across the rows.
        /// </summary>
        private Label lblYRight;
        private Label lblY;
        /// <summary>
        /// lblXTop and lblX bound the price panel; lblX's left edge is also the x origin of every
        /// series.
        /// </summary>
        private Label lblXTop;
        private Label lblX;
        private Button btnNext;
        /// <summary>
        /// Bottom of the high/low panel and top of the volume panel.
        /// </summary>
        private Label lblXMarksTheSpot;
        /// <summary>
        /// Bottom of the growth panel. MouseMove also uses it as the line below which the buttons
        /// appear.
        /// </summary>
        private Label lblAbsoluteBottom;
        private ComboBox cmbYears;
        /// <summary>
        /// Bottom of the volume panel and top of the growth panel.
        /// </summary>
        private Label lblXVolume;
        private Button btnPrevious;
        private Label lblTitle;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblYield;
        private Label lblPE;
        private Label lblEPSProjected;
        private Label lblRecommendation;
        private Button btnNextStock;
        private Label lblAnalTgt;
        private Button btnFinancialData;
        private Button btnProjection;
        private Button button3;
        private Button btnDelete;
        private Label lblChartedPE;
        private Label lblPSR;
        private Label lblValueGwth;
        private Label lblMomentum;
        private Button btnFind;
        private Label lbl90OBV;
        private Label lblVol3090;
        private Label lbl90DayTrendQuality;
        private Label lbl90DayRet;
        private Label lblAroon;
        private Label lblDEDayys;
        private Button btnDiscord;
        private Button btnStatsToClipboard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: places every control at fixed pixels on a 1904 by 1014 client area and
        /// starts timer1 at 50 ms. The labels one pixel high or wide are the panel lines whose
        /// positions DrawLines reads, so moving them moves and rescales the panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGraph));
            this.button1 = new System.Windows.Forms.Button();
            this.lblX = new System.Windows.Forms.Label();
            this.lblXTop = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblYRight = new System.Windows.Forms.Label();
            this.lblY0 = new System.Windows.Forms.Label();
            this.lblY1 = new System.Windows.Forms.Label();
            this.lblY2 = new System.Windows.Forms.Label();
            this.lblY3 = new System.Windows.Forms.Label();
            this.lblY4 = new System.Windows.Forms.Label();
            this.lblY5 = new System.Windows.Forms.Label();
            this.lblY6 = new System.Windows.Forms.Label();
            this.lblY7 = new System.Windows.Forms.Label();
            this.lblY8 = new System.Windows.Forms.Label();
            this.lblY9 = new System.Windows.Forms.Label();
            this.lblY10 = new System.Windows.Forms.Label();
            this.lblX0 = new System.Windows.Forms.Label();
            this.lblX1 = new System.Windows.Forms.Label();
            this.lblX2 = new System.Windows.Forms.Label();
            this.lblX5 = new System.Windows.Forms.Label();
            this.lblX4 = new System.Windows.Forms.Label();
            this.lblX3 = new System.Windows.Forms.Label();
            this.lblX11 = new System.Windows.Forms.Label();
            this.lblX10 = new System.Windows.Forms.Label();
            this.lblX9 = new System.Windows.Forms.Label();
            this.lblX8 = new System.Windows.Forms.Label();
            this.lblX7 = new System.Windows.Forms.Label();
            this.lblX6 = new System.Windows.Forms.Label();
            this.lblX17 = new System.Windows.Forms.Label();
            this.lblX16 = new System.Windows.Forms.Label();
            this.lblX15 = new System.Windows.Forms.Label();
            this.lblX14 = new System.Windows.Forms.Label();
            this.lblX13 = new System.Windows.Forms.Label();
            this.lblX12 = new System.Windows.Forms.Label();
            this.lblX18 = new System.Windows.Forms.Label();
            this.lblXDay0 = new System.Windows.Forms.Label();
            this.lblXDay1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnGraphToClipboard = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.lblXMarksTheSpot = new System.Windows.Forms.Label();
            this.lblAbsoluteBottom = new System.Windows.Forms.Label();
            this.cmbYears = new System.Windows.Forms.ComboBox();
            this.lblXVolume = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblYield = new System.Windows.Forms.Label();
            this.lblPE = new System.Windows.Forms.Label();
            this.lblEPSProjected = new System.Windows.Forms.Label();
            this.lblRecommendation = new System.Windows.Forms.Label();
            this.btnNextStock = new System.Windows.Forms.Button();
            this.lblAnalTgt = new System.Windows.Forms.Label();
            this.btnFinancialData = new System.Windows.Forms.Button();
            this.btnProjection = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblChartedPE = new System.Windows.Forms.Label();
            this.lblPSR = new System.Windows.Forms.Label();
            this.lblValueGwth = new System.Windows.Forms.Label();
            this.lblMomentum = new System.Windows.Forms.Label();
            this.btnFind = new System.Windows.Forms.Button();
            this.lbl90OBV = new System.Windows.Forms.Label();
            this.lblVol3090 = new System.Windows.Forms.Label();
            this.lbl90DayTrendQuality = new System.Windows.Forms.Label();
            this.lbl90DayRet = new System.Windows.Forms.Label();
            this.lblAroon = new System.Windows.Forms.Label();
            this.lblDEDayys = new System.Windows.Forms.Label();
            this.btnDiscord = new System.Windows.Forms.Button();
            this.btnStatsToClipboard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(1229, 978);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(101, 27);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Done";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblX
            // 
            this.lblX.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblX.Location = new System.Drawing.Point(92, 532);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(1800, 1);
            this.lblX.TabIndex = 1;
            // 
            // lblXTop
            // 
            this.lblXTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblXTop.Location = new System.Drawing.Point(92, 25);
            this.lblXTop.Name = "lblXTop";
            this.lblXTop.Size = new System.Drawing.Size(1800, 1);
            this.lblXTop.TabIndex = 2;
            // 
            // lblY
            // 
            this.lblY.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblY.Location = new System.Drawing.Point(92, 26);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(1, 910);
            this.lblY.TabIndex = 3;
            // 
            // lblYRight
            // 
            this.lblYRight.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblYRight.Location = new System.Drawing.Point(1892, 25);
            this.lblYRight.Name = "lblYRight";
            this.lblYRight.Size = new System.Drawing.Size(1, 910);
            this.lblYRight.TabIndex = 4;
            // 
            // lblY0
            // 
            this.lblY0.BackColor = System.Drawing.Color.Transparent;
            this.lblY0.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY0.Location = new System.Drawing.Point(25, 525);
            this.lblY0.Name = "lblY0";
            this.lblY0.Size = new System.Drawing.Size(60, 16);
            this.lblY0.TabIndex = 5;
            this.lblY0.Text = "0";
            this.lblY0.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY1
            // 
            this.lblY1.BackColor = System.Drawing.Color.Transparent;
            this.lblY1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY1.Location = new System.Drawing.Point(25, 475);
            this.lblY1.Name = "lblY1";
            this.lblY1.Size = new System.Drawing.Size(60, 16);
            this.lblY1.TabIndex = 6;
            this.lblY1.Text = "0";
            this.lblY1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY2
            // 
            this.lblY2.BackColor = System.Drawing.Color.Transparent;
            this.lblY2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY2.Location = new System.Drawing.Point(25, 424);
            this.lblY2.Name = "lblY2";
            this.lblY2.Size = new System.Drawing.Size(60, 16);
            this.lblY2.TabIndex = 7;
            this.lblY2.Text = "0";
            this.lblY2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY3
            // 
            this.lblY3.BackColor = System.Drawing.Color.Transparent;
            this.lblY3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY3.Location = new System.Drawing.Point(25, 374);
            this.lblY3.Name = "lblY3";
            this.lblY3.Size = new System.Drawing.Size(60, 16);
            this.lblY3.TabIndex = 8;
            this.lblY3.Text = "0";
            this.lblY3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY4
            // 
            this.lblY4.BackColor = System.Drawing.Color.Transparent;
            this.lblY4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY4.Location = new System.Drawing.Point(25, 323);
            this.lblY4.Name = "lblY4";
            this.lblY4.Size = new System.Drawing.Size(60, 16);
            this.lblY4.TabIndex = 9;
            this.lblY4.Text = "0";
            this.lblY4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY5
            // 
            this.lblY5.BackColor = System.Drawing.Color.Transparent;
            this.lblY5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY5.Location = new System.Drawing.Point(25, 273);
            this.lblY5.Name = "lblY5";
            this.lblY5.Size = new System.Drawing.Size(60, 16);
            this.lblY5.TabIndex = 10;
            this.lblY5.Text = "0";
            this.lblY5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY6
            // 
            this.lblY6.BackColor = System.Drawing.Color.Transparent;
            this.lblY6.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY6.Location = new System.Drawing.Point(25, 222);
            this.lblY6.Name = "lblY6";
            this.lblY6.Size = new System.Drawing.Size(60, 16);
            this.lblY6.TabIndex = 11;
            this.lblY6.Text = "0";
            this.lblY6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY7
            // 
            this.lblY7.BackColor = System.Drawing.Color.Transparent;
            this.lblY7.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY7.Location = new System.Drawing.Point(25, 172);
            this.lblY7.Name = "lblY7";
            this.lblY7.Size = new System.Drawing.Size(60, 16);
            this.lblY7.TabIndex = 12;
            this.lblY7.Text = "0";
            this.lblY7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY8
            // 
            this.lblY8.BackColor = System.Drawing.Color.Transparent;
            this.lblY8.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY8.Location = new System.Drawing.Point(25, 121);
            this.lblY8.Name = "lblY8";
            this.lblY8.Size = new System.Drawing.Size(60, 16);
            this.lblY8.TabIndex = 13;
            this.lblY8.Text = "0";
            this.lblY8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY9
            // 
            this.lblY9.BackColor = System.Drawing.Color.Transparent;
            this.lblY9.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY9.Location = new System.Drawing.Point(25, 71);
            this.lblY9.Name = "lblY9";
            this.lblY9.Size = new System.Drawing.Size(60, 16);
            this.lblY9.TabIndex = 14;
            this.lblY9.Text = "0";
            this.lblY9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblY10
            // 
            this.lblY10.BackColor = System.Drawing.Color.Transparent;
            this.lblY10.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblY10.Location = new System.Drawing.Point(25, 20);
            this.lblY10.Name = "lblY10";
            this.lblY10.Size = new System.Drawing.Size(60, 16);
            this.lblY10.TabIndex = 15;
            this.lblY10.Text = "0";
            this.lblY10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblX0
            // 
            this.lblX0.BackColor = System.Drawing.Color.Transparent;
            this.lblX0.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX0.Location = new System.Drawing.Point(62, 945);
            this.lblX0.Name = "lblX0";
            this.lblX0.Size = new System.Drawing.Size(60, 16);
            this.lblX0.TabIndex = 16;
            this.lblX0.Text = "00:00";
            this.lblX0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX1
            // 
            this.lblX1.BackColor = System.Drawing.Color.Transparent;
            this.lblX1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX1.Location = new System.Drawing.Point(162, 945);
            this.lblX1.Name = "lblX1";
            this.lblX1.Size = new System.Drawing.Size(60, 16);
            this.lblX1.TabIndex = 17;
            this.lblX1.Text = "00:00";
            this.lblX1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX2
            // 
            this.lblX2.BackColor = System.Drawing.Color.Transparent;
            this.lblX2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX2.Location = new System.Drawing.Point(262, 945);
            this.lblX2.Name = "lblX2";
            this.lblX2.Size = new System.Drawing.Size(60, 16);
            this.lblX2.TabIndex = 18;
            this.lblX2.Text = "00:00";
            this.lblX2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX5
            // 
            this.lblX5.BackColor = System.Drawing.Color.Transparent;
            this.lblX5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX5.Location = new System.Drawing.Point(562, 945);
            this.lblX5.Name = "lblX5";
            this.lblX5.Size = new System.Drawing.Size(60, 16);
            this.lblX5.TabIndex = 21;
            this.lblX5.Text = "00:00";
            this.lblX5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX4
            // 
            this.lblX4.BackColor = System.Drawing.Color.Transparent;
            this.lblX4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX4.Location = new System.Drawing.Point(462, 945);
            this.lblX4.Name = "lblX4";
            this.lblX4.Size = new System.Drawing.Size(60, 16);
            this.lblX4.TabIndex = 20;
            this.lblX4.Text = "00:00";
            this.lblX4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX3
            // 
            this.lblX3.BackColor = System.Drawing.Color.Transparent;
            this.lblX3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX3.Location = new System.Drawing.Point(362, 945);
            this.lblX3.Name = "lblX3";
            this.lblX3.Size = new System.Drawing.Size(60, 16);
            this.lblX3.TabIndex = 19;
            this.lblX3.Text = "00:00";
            this.lblX3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX11
            // 
            this.lblX11.BackColor = System.Drawing.Color.Transparent;
            this.lblX11.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX11.Location = new System.Drawing.Point(1162, 945);
            this.lblX11.Name = "lblX11";
            this.lblX11.Size = new System.Drawing.Size(60, 16);
            this.lblX11.TabIndex = 27;
            this.lblX11.Text = "00:00";
            this.lblX11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX10
            // 
            this.lblX10.BackColor = System.Drawing.Color.Transparent;
            this.lblX10.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX10.Location = new System.Drawing.Point(1062, 945);
            this.lblX10.Name = "lblX10";
            this.lblX10.Size = new System.Drawing.Size(60, 16);
            this.lblX10.TabIndex = 26;
            this.lblX10.Text = "00:00";
            this.lblX10.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX9
            // 
            this.lblX9.BackColor = System.Drawing.Color.Transparent;
            this.lblX9.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX9.Location = new System.Drawing.Point(962, 945);
            this.lblX9.Name = "lblX9";
            this.lblX9.Size = new System.Drawing.Size(60, 16);
            this.lblX9.TabIndex = 25;
            this.lblX9.Text = "00:00";
            this.lblX9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX8
            // 
            this.lblX8.BackColor = System.Drawing.Color.Transparent;
            this.lblX8.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX8.Location = new System.Drawing.Point(862, 945);
            this.lblX8.Name = "lblX8";
            this.lblX8.Size = new System.Drawing.Size(60, 16);
            this.lblX8.TabIndex = 24;
            this.lblX8.Text = "00:00";
            this.lblX8.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX7
            // 
            this.lblX7.BackColor = System.Drawing.Color.Transparent;
            this.lblX7.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX7.Location = new System.Drawing.Point(762, 945);
            this.lblX7.Name = "lblX7";
            this.lblX7.Size = new System.Drawing.Size(60, 16);
            this.lblX7.TabIndex = 23;
            this.lblX7.Text = "00:00";
            this.lblX7.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX6
            // 
            this.lblX6.BackColor = System.Drawing.Color.Transparent;
            this.lblX6.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX6.Location = new System.Drawing.Point(662, 945);
            this.lblX6.Name = "lblX6";
            this.lblX6.Size = new System.Drawing.Size(60, 16);
            this.lblX6.TabIndex = 22;
            this.lblX6.Text = "00:00";
            this.lblX6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX17
            // 
            this.lblX17.BackColor = System.Drawing.Color.Transparent;
            this.lblX17.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX17.Location = new System.Drawing.Point(1762, 945);
            this.lblX17.Name = "lblX17";
            this.lblX17.Size = new System.Drawing.Size(60, 16);
            this.lblX17.TabIndex = 33;
            this.lblX17.Text = "00:00";
            this.lblX17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX16
            // 
            this.lblX16.BackColor = System.Drawing.Color.Transparent;
            this.lblX16.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX16.Location = new System.Drawing.Point(1662, 945);
            this.lblX16.Name = "lblX16";
            this.lblX16.Size = new System.Drawing.Size(60, 16);
            this.lblX16.TabIndex = 32;
            this.lblX16.Text = "00:00";
            this.lblX16.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX15
            // 
            this.lblX15.BackColor = System.Drawing.Color.Transparent;
            this.lblX15.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX15.Location = new System.Drawing.Point(1562, 945);
            this.lblX15.Name = "lblX15";
            this.lblX15.Size = new System.Drawing.Size(60, 16);
            this.lblX15.TabIndex = 31;
            this.lblX15.Text = "00:00";
            this.lblX15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX14
            // 
            this.lblX14.BackColor = System.Drawing.Color.Transparent;
            this.lblX14.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX14.Location = new System.Drawing.Point(1462, 945);
            this.lblX14.Name = "lblX14";
            this.lblX14.Size = new System.Drawing.Size(60, 16);
            this.lblX14.TabIndex = 30;
            this.lblX14.Text = "00:00";
            this.lblX14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX13
            // 
            this.lblX13.BackColor = System.Drawing.Color.Transparent;
            this.lblX13.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX13.Location = new System.Drawing.Point(1362, 945);
            this.lblX13.Name = "lblX13";
            this.lblX13.Size = new System.Drawing.Size(60, 16);
            this.lblX13.TabIndex = 29;
            this.lblX13.Text = "00:00";
            this.lblX13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX12
            // 
            this.lblX12.BackColor = System.Drawing.Color.Transparent;
            this.lblX12.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX12.Location = new System.Drawing.Point(1262, 945);
            this.lblX12.Name = "lblX12";
            this.lblX12.Size = new System.Drawing.Size(60, 16);
            this.lblX12.TabIndex = 28;
            this.lblX12.Text = "00:00";
            this.lblX12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblX18
            // 
            this.lblX18.BackColor = System.Drawing.Color.Transparent;
            this.lblX18.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblX18.Location = new System.Drawing.Point(1833, 945);
            this.lblX18.Name = "lblX18";
            this.lblX18.Size = new System.Drawing.Size(60, 16);
            this.lblX18.TabIndex = 34;
            this.lblX18.Text = "00:00";
            this.lblX18.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblXDay0
            // 
            this.lblXDay0.BackColor = System.Drawing.Color.Transparent;
            this.lblXDay0.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblXDay0.Location = new System.Drawing.Point(62, 974);
            this.lblXDay0.Name = "lblXDay0";
            this.lblXDay0.Size = new System.Drawing.Size(60, 16);
            this.lblXDay0.TabIndex = 35;
            this.lblXDay0.Text = "MM/DD";
            this.lblXDay0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblXDay0.Visible = false;
            // 
            // lblXDay1
            // 
            this.lblXDay1.BackColor = System.Drawing.Color.Transparent;
            this.lblXDay1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblXDay1.Location = new System.Drawing.Point(1844, 974);
            this.lblXDay1.Name = "lblXDay1";
            this.lblXDay1.Size = new System.Drawing.Size(60, 16);
            this.lblXDay1.TabIndex = 36;
            this.lblXDay1.Text = "MM/DD";
            this.lblXDay1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblXDay1.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnGraphToClipboard
            // 
            this.btnGraphToClipboard.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGraphToClipboard.Location = new System.Drawing.Point(226, 978);
            this.btnGraphToClipboard.Name = "btnGraphToClipboard";
            this.btnGraphToClipboard.Size = new System.Drawing.Size(170, 27);
            this.btnGraphToClipboard.TabIndex = 55;
            this.btnGraphToClipboard.Text = "&Graph to Clipboard";
            this.btnGraphToClipboard.UseVisualStyleBackColor = true;
            this.btnGraphToClipboard.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(920, 978);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(76, 27);
            this.btnNext.TabIndex = 56;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblXMarksTheSpot
            // 
            this.lblXMarksTheSpot.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblXMarksTheSpot.Location = new System.Drawing.Point(92, 631);
            this.lblXMarksTheSpot.Name = "lblXMarksTheSpot";
            this.lblXMarksTheSpot.Size = new System.Drawing.Size(1800, 1);
            this.lblXMarksTheSpot.TabIndex = 57;
            // 
            // lblAbsoluteBottom
            // 
            this.lblAbsoluteBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblAbsoluteBottom.Location = new System.Drawing.Point(93, 934);
            this.lblAbsoluteBottom.Name = "lblAbsoluteBottom";
            this.lblAbsoluteBottom.Size = new System.Drawing.Size(1800, 1);
            this.lblAbsoluteBottom.TabIndex = 58;
            this.lblAbsoluteBottom.MouseLeave += new System.EventHandler(this.lblAbsoluteBottom_MouseLeave);
            this.lblAbsoluteBottom.MouseHover += new System.EventHandler(this.lblAbsoluteBottom_MouseHover);
            this.lblAbsoluteBottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblAbsoluteBottom_MouseMove);
            // 
            // cmbYears
            // 
            this.cmbYears.FormattingEnabled = true;
            this.cmbYears.Items.AddRange(new object[] {
            "1 year",
            "2 year",
            "3 year",
            "4 year",
            "5 year",
            "10 year",
            "All Data"});
            this.cmbYears.Location = new System.Drawing.Point(132, 978);
            this.cmbYears.Name = "cmbYears";
            this.cmbYears.Size = new System.Drawing.Size(88, 24);
            this.cmbYears.TabIndex = 59;
            this.cmbYears.Text = "3 year";
            this.cmbYears.SelectedIndexChanged += new System.EventHandler(this.cmbYears_SelectedIndexChanged);
            // 
            // lblXVolume
            // 
            this.lblXVolume.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblXVolume.Location = new System.Drawing.Point(92, 777);
            this.lblXVolume.Name = "lblXVolume";
            this.lblXVolume.Size = new System.Drawing.Size(1800, 1);
            this.lblXVolume.TabIndex = 60;
            this.lblXVolume.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblXVolume_MouseMove);
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrevious.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.Location = new System.Drawing.Point(805, 978);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(109, 27);
            this.btnPrevious.TabIndex = 61;
            this.btnPrevious.Text = "&Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F);
            this.lblTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblTitle.Location = new System.Drawing.Point(99, 46);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(36, 18);
            this.lblTitle.TabIndex = 62;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Location = new System.Drawing.Point(99, 544);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 16);
            this.label1.TabIndex = 63;
            this.label1.Text = "Aroon";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(99, 644);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 16);
            this.label2.TabIndex = 64;
            this.label2.Text = "Volume";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Location = new System.Drawing.Point(99, 792);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(337, 16);
            this.label3.TabIndex = 65;
            this.label3.Text = "Relative Growth Rate of 50 and 200 Day Moving Averages";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblYield
            // 
            this.lblYield.AutoSize = true;
            this.lblYield.BackColor = System.Drawing.Color.Transparent;
            this.lblYield.Font = new System.Drawing.Font("Arial", 12F);
            this.lblYield.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblYield.Location = new System.Drawing.Point(100, 424);
            this.lblYield.Name = "lblYield";
            this.lblYield.Size = new System.Drawing.Size(96, 18);
            this.lblYield.TabIndex = 66;
            this.lblYield.Text = "Ret to LoBF:";
            this.lblYield.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPE
            // 
            this.lblPE.AutoSize = true;
            this.lblPE.BackColor = System.Drawing.Color.Transparent;
            this.lblPE.Font = new System.Drawing.Font("Arial", 12F);
            this.lblPE.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblPE.Location = new System.Drawing.Point(362, 424);
            this.lblPE.Name = "lblPE";
            this.lblPE.Size = new System.Drawing.Size(30, 18);
            this.lblPE.TabIndex = 67;
            this.lblPE.Text = "PE";
            this.lblPE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblEPSProjected
            // 
            this.lblEPSProjected.AutoSize = true;
            this.lblEPSProjected.BackColor = System.Drawing.Color.Transparent;
            this.lblEPSProjected.Font = new System.Drawing.Font("Arial", 12F);
            this.lblEPSProjected.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblEPSProjected.Location = new System.Drawing.Point(262, 497);
            this.lblEPSProjected.Name = "lblEPSProjected";
            this.lblEPSProjected.Size = new System.Drawing.Size(165, 18);
            this.lblEPSProjected.TabIndex = 68;
            this.lblEPSProjected.Text = "EPS Projected Growth";
            this.lblEPSProjected.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblRecommendation
            // 
            this.lblRecommendation.AutoSize = true;
            this.lblRecommendation.BackColor = System.Drawing.Color.Transparent;
            this.lblRecommendation.Font = new System.Drawing.Font("Arial", 12F);
            this.lblRecommendation.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblRecommendation.Location = new System.Drawing.Point(312, 453);
            this.lblRecommendation.Name = "lblRecommendation";
            this.lblRecommendation.Size = new System.Drawing.Size(36, 18);
            this.lblRecommendation.TabIndex = 69;
            this.lblRecommendation.Text = "Rec";
            this.lblRecommendation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnNextStock
            // 
            this.btnNextStock.BackColor = System.Drawing.SystemColors.Control;
            this.btnNextStock.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextStock.Location = new System.Drawing.Point(980, 877);
            this.btnNextStock.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNextStock.Name = "btnNextStock";
            this.btnNextStock.Size = new System.Drawing.Size(118, 27);
            this.btnNextStock.TabIndex = 70;
            this.btnNextStock.Text = "Next &Stock";
            this.btnNextStock.UseVisualStyleBackColor = false;
            this.btnNextStock.Visible = false;
            this.btnNextStock.Click += new System.EventHandler(this.btnNextStock_Click);
            // 
            // lblAnalTgt
            // 
            this.lblAnalTgt.AutoSize = true;
            this.lblAnalTgt.BackColor = System.Drawing.Color.Transparent;
            this.lblAnalTgt.Font = new System.Drawing.Font("Arial", 12F);
            this.lblAnalTgt.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblAnalTgt.Location = new System.Drawing.Point(486, 497);
            this.lblAnalTgt.Name = "lblAnalTgt";
            this.lblAnalTgt.Size = new System.Drawing.Size(78, 18);
            this.lblAnalTgt.TabIndex = 71;
            this.lblAnalTgt.Text = "Anal Tgt =";
            this.lblAnalTgt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnFinancialData
            // 
            this.btnFinancialData.BackColor = System.Drawing.SystemColors.Control;
            this.btnFinancialData.Enabled = false;
            this.btnFinancialData.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFinancialData.Location = new System.Drawing.Point(1250, 877);
            this.btnFinancialData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFinancialData.Name = "btnFinancialData";
            this.btnFinancialData.Size = new System.Drawing.Size(204, 27);
            this.btnFinancialData.TabIndex = 72;
            this.btnFinancialData.Text = "News && &Financial Data";
            this.btnFinancialData.UseVisualStyleBackColor = false;
            this.btnFinancialData.Visible = false;
            this.btnFinancialData.Click += new System.EventHandler(this.btnFinancialData_Click);
            // 
            // btnProjection
            // 
            this.btnProjection.BackColor = System.Drawing.SystemColors.Control;
            this.btnProjection.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProjection.Location = new System.Drawing.Point(1507, 877);
            this.btnProjection.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnProjection.Name = "btnProjection";
            this.btnProjection.Size = new System.Drawing.Size(152, 27);
            this.btnProjection.TabIndex = 73;
            this.btnProjection.Text = "P&rojections";
            this.btnProjection.UseVisualStyleBackColor = false;
            this.btnProjection.Visible = false;
            this.btnProjection.Click += new System.EventHandler(this.btnProjection_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(1002, 978);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(129, 27);
            this.button3.TabIndex = 74;
            this.button3.Text = "Next &Owned";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(698, 978);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(101, 27);
            this.btnDelete.TabIndex = 75;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblChartedPE
            // 
            this.lblChartedPE.AutoSize = true;
            this.lblChartedPE.BackColor = System.Drawing.Color.Transparent;
            this.lblChartedPE.Font = new System.Drawing.Font("Arial", 12F);
            this.lblChartedPE.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblChartedPE.Location = new System.Drawing.Point(100, 311);
            this.lblChartedPE.Name = "lblChartedPE";
            this.lblChartedPE.Size = new System.Drawing.Size(118, 18);
            this.lblChartedPE.TabIndex = 76;
            this.lblChartedPE.Text = "9 Mo Trend Ret:";
            this.lblChartedPE.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPSR
            // 
            this.lblPSR.AutoSize = true;
            this.lblPSR.BackColor = System.Drawing.Color.Transparent;
            this.lblPSR.Font = new System.Drawing.Font("Arial", 12F);
            this.lblPSR.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblPSR.Location = new System.Drawing.Point(99, 84);
            this.lblPSR.Name = "lblPSR";
            this.lblPSR.Size = new System.Drawing.Size(67, 18);
            this.lblPSR.TabIndex = 77;
            this.lblPSR.Text = "5 Yr Ret:";
            this.lblPSR.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPSR.Click += new System.EventHandler(this.label4_Click);
            // 
            // lblValueGwth
            // 
            this.lblValueGwth.AutoSize = true;
            this.lblValueGwth.BackColor = System.Drawing.Color.Transparent;
            this.lblValueGwth.Font = new System.Drawing.Font("Arial", 12F);
            this.lblValueGwth.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblValueGwth.Location = new System.Drawing.Point(99, 473);
            this.lblValueGwth.Name = "lblValueGwth";
            this.lblValueGwth.Size = new System.Drawing.Size(113, 18);
            this.lblValueGwth.TabIndex = 78;
            this.lblValueGwth.Text = "Value Growth =";
            this.lblValueGwth.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblMomentum
            // 
            this.lblMomentum.AutoSize = true;
            this.lblMomentum.BackColor = System.Drawing.Color.Transparent;
            this.lblMomentum.Font = new System.Drawing.Font("Arial", 12F);
            this.lblMomentum.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblMomentum.Location = new System.Drawing.Point(100, 121);
            this.lblMomentum.Name = "lblMomentum";
            this.lblMomentum.Size = new System.Drawing.Size(89, 18);
            this.lblMomentum.TabIndex = 79;
            this.lblMomentum.Text = "Momentum:";
            this.lblMomentum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnFind
            // 
            this.btnFind.BackColor = System.Drawing.SystemColors.Control;
            this.btnFind.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFind.Location = new System.Drawing.Point(1137, 978);
            this.btnFind.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(86, 27);
            this.btnFind.TabIndex = 80;
            this.btnFind.Text = "&Find";
            this.btnFind.UseVisualStyleBackColor = false;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lbl90OBV
            // 
            this.lbl90OBV.AutoSize = true;
            this.lbl90OBV.BackColor = System.Drawing.Color.Transparent;
            this.lbl90OBV.Font = new System.Drawing.Font("Arial", 12F);
            this.lbl90OBV.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbl90OBV.Location = new System.Drawing.Point(99, 193);
            this.lbl90OBV.Name = "lbl90OBV";
            this.lbl90OBV.Size = new System.Drawing.Size(99, 18);
            this.lbl90OBV.TabIndex = 81;
            this.lbl90OBV.Text = "90 Day OBV:";
            this.lbl90OBV.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblVol3090
            // 
            this.lblVol3090.AutoSize = true;
            this.lblVol3090.BackColor = System.Drawing.Color.Transparent;
            this.lblVol3090.Font = new System.Drawing.Font("Arial", 12F);
            this.lblVol3090.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblVol3090.Location = new System.Drawing.Point(99, 231);
            this.lblVol3090.Name = "lblVol3090";
            this.lblVol3090.Size = new System.Drawing.Size(86, 18);
            this.lblVol3090.TabIndex = 82;
            this.lblVol3090.Text = "Vol 30 / 90:";
            this.lblVol3090.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl90DayTrendQuality
            // 
            this.lbl90DayTrendQuality.AutoSize = true;
            this.lbl90DayTrendQuality.BackColor = System.Drawing.Color.Transparent;
            this.lbl90DayTrendQuality.Font = new System.Drawing.Font("Arial", 12F);
            this.lbl90DayTrendQuality.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbl90DayTrendQuality.Location = new System.Drawing.Point(99, 271);
            this.lbl90DayTrendQuality.Name = "lbl90DayTrendQuality";
            this.lbl90DayTrendQuality.Size = new System.Drawing.Size(156, 18);
            this.lbl90DayTrendQuality.TabIndex = 83;
            this.lbl90DayTrendQuality.Text = "9 Mo Trend Variance:";
            this.lbl90DayTrendQuality.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl90DayRet
            // 
            this.lbl90DayRet.AutoSize = true;
            this.lbl90DayRet.BackColor = System.Drawing.Color.Transparent;
            this.lbl90DayRet.Font = new System.Drawing.Font("Arial", 12F);
            this.lbl90DayRet.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lbl90DayRet.Location = new System.Drawing.Point(99, 156);
            this.lbl90DayRet.Name = "lbl90DayRet";
            this.lbl90DayRet.Size = new System.Drawing.Size(90, 18);
            this.lbl90DayRet.TabIndex = 84;
            this.lbl90DayRet.Text = "90 Day Ret:";
            this.lbl90DayRet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAroon
            // 
            this.lblAroon.AutoSize = true;
            this.lblAroon.BackColor = System.Drawing.Color.Transparent;
            this.lblAroon.Font = new System.Drawing.Font("Arial", 12F);
            this.lblAroon.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblAroon.Location = new System.Drawing.Point(98, 349);
            this.lblAroon.Name = "lblAroon";
            this.lblAroon.Size = new System.Drawing.Size(54, 18);
            this.lblAroon.TabIndex = 85;
            this.lblAroon.Text = "Aroon:";
            this.lblAroon.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDEDayys
            // 
            this.lblDEDayys.AutoSize = true;
            this.lblDEDayys.BackColor = System.Drawing.Color.Transparent;
            this.lblDEDayys.Font = new System.Drawing.Font("Arial", 12F);
            this.lblDEDayys.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblDEDayys.Location = new System.Drawing.Point(98, 386);
            this.lblDEDayys.Name = "lblDEDayys";
            this.lblDEDayys.Size = new System.Drawing.Size(75, 18);
            this.lblDEDayys.TabIndex = 86;
            this.lblDEDayys.Text = "DE Days:";
            this.lblDEDayys.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDiscord
            // 
            this.btnDiscord.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDiscord.Location = new System.Drawing.Point(563, 978);
            this.btnDiscord.Name = "btnDiscord";
            this.btnDiscord.Size = new System.Drawing.Size(129, 27);
            this.btnDiscord.TabIndex = 87;
            this.btnDiscord.Text = "D&iscord";
            this.btnDiscord.UseVisualStyleBackColor = true;
            this.btnDiscord.Click += new System.EventHandler(this.btnDiscord_Click);
            // 
            // btnStatsToClipboard
            // 
            this.btnStatsToClipboard.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStatsToClipboard.Location = new System.Drawing.Point(402, 978);
            this.btnStatsToClipboard.Name = "btnStatsToClipboard";
            this.btnStatsToClipboard.Size = new System.Drawing.Size(155, 27);
            this.btnStatsToClipboard.TabIndex = 88;
            this.btnStatsToClipboard.Text = "S&tats to Clipboard";
            this.btnStatsToClipboard.UseVisualStyleBackColor = true;
            this.btnStatsToClipboard.Click += new System.EventHandler(this.btnStatsToClipboard_Click);
            // 
            // frmGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(1904, 1014);
            this.Controls.Add(this.btnStatsToClipboard);
            this.Controls.Add(this.btnDiscord);
            this.Controls.Add(this.lblDEDayys);
            this.Controls.Add(this.lblAroon);
            this.Controls.Add(this.lbl90DayRet);
            this.Controls.Add(this.lbl90DayTrendQuality);
            this.Controls.Add(this.lblVol3090);
            this.Controls.Add(this.lbl90OBV);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblMomentum);
            this.Controls.Add(this.lblValueGwth);
            this.Controls.Add(this.lblPSR);
            this.Controls.Add(this.lblChartedPE);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnProjection);
            this.Controls.Add(this.btnFinancialData);
            this.Controls.Add(this.lblAnalTgt);
            this.Controls.Add(this.btnNextStock);
            this.Controls.Add(this.lblRecommendation);
            this.Controls.Add(this.lblEPSProjected);
            this.Controls.Add(this.lblPE);
            this.Controls.Add(this.lblYield);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.lblXVolume);
            this.Controls.Add(this.cmbYears);
            this.Controls.Add(this.lblAbsoluteBottom);
            this.Controls.Add(this.lblXMarksTheSpot);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnGraphToClipboard);
            this.Controls.Add(this.lblXDay1);
            this.Controls.Add(this.lblXDay0);
            this.Controls.Add(this.lblX18);
            this.Controls.Add(this.lblX17);
            this.Controls.Add(this.lblX16);
            this.Controls.Add(this.lblX15);
            this.Controls.Add(this.lblX14);
            this.Controls.Add(this.lblX13);
            this.Controls.Add(this.lblX12);
            this.Controls.Add(this.lblX11);
            this.Controls.Add(this.lblX10);
            this.Controls.Add(this.lblX9);
            this.Controls.Add(this.lblX8);
            this.Controls.Add(this.lblX7);
            this.Controls.Add(this.lblX6);
            this.Controls.Add(this.lblX5);
            this.Controls.Add(this.lblX4);
            this.Controls.Add(this.lblX3);
            this.Controls.Add(this.lblX2);
            this.Controls.Add(this.lblX1);
            this.Controls.Add(this.lblX0);
            this.Controls.Add(this.lblY10);
            this.Controls.Add(this.lblY9);
            this.Controls.Add(this.lblY8);
            this.Controls.Add(this.lblY7);
            this.Controls.Add(this.lblY6);
            this.Controls.Add(this.lblY5);
            this.Controls.Add(this.lblY4);
            this.Controls.Add(this.lblY3);
            this.Controls.Add(this.lblY2);
            this.Controls.Add(this.lblY1);
            this.Controls.Add(this.lblY0);
            this.Controls.Add(this.lblYRight);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblXTop);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmGraph";
            this.Text = "Analysis Graph";
            this.Load += new System.EventHandler(this.frmGraph_Load);
            this.ResizeBegin += new System.EventHandler(this.frmGraph_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.frmGraph_ResizeEnd);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmGraph_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmGraph_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
