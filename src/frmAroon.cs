/*
 * Screens every symbol known to MainWorker and lists those that pass a chain of price, volume,
 * momentum, OBV, trend and Aroon filters, most of them switched by MainWorker's fltr flags.
 * Calculate runs on the UI thread and, for each symbol, calls OpenPriceHistory before anything
 * else, then reads the loaded history through shared fields such as ClosePrice and HistoryCounter.
 * A symbol is dropped at its first failing filter, and each survivor gets one row of values.
 * Column clicks re-sort the rows, a double-click opens frmGraph on the listed symbols, and a click
 * on the form copies the selected symbols and prices.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static System.Math;
using System.Net.Http;
using System.Linq.Expressions;
using System.Collections.Generic;


namespace ZalleDor
{
    public class frmAroon : Form
    {
        private ListView listView1;
        private Label lblStatus;
        private Button btnDone;
        /// <summary>
        /// A value of -1 means no column has been sorted yet, so the first click on any column
        /// counts as a new column and sorts ascending.
        /// </summary>
        private int sortColumn = -1;
        /// <summary>
        /// Holds 0 after an ascending sort and 1 after a descending one; only repeat clicks on
        /// sortColumn toggle it.
        /// </summary>
        private int LastSortOrder = 0;

        private System.ComponentModel.IContainer components = null;

        public frmAroon()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The column indexes set up here are the same ones Calculate fills in list[0..17] and the
        /// click handlers read back, so headers, widths and row values must stay in the same order.
        /// </summary>
        private void frmAroon_Load(object sender, EventArgs e)
        {

            List<string> headers = new List<string>();
            List<int> headerSizes = new List<int>();

            headers.Add("Rec#"); headerSizes.Add(60);
            headers.Add("Symbol"); headerSizes.Add(70);
            headers.Add("Aroon"); headerSizes.Add(150);
            headers.Add("H"); headerSizes.Add(60);
            headers.Add("L"); headerSizes.Add(60);
            // A width of 0 hides the L-H, Rec and +- columns (indexes 5 to 7), but their values
            // are still written to each row.
            headers.Add("L-H"); headerSizes.Add(0);
            headers.Add("Rec"); headerSizes.Add(0);
            headers.Add("+-"); headerSizes.Add(0);
            headers.Add("90D %"); headerSizes.Add(80);
            headers.Add("90D OBV%"); headerSizes.Add(100);
            headers.Add("Momentum"); headerSizes.Add(100);
            headers.Add("Dip"); headerSizes.Add(80);

            headers.Add("Trend Var"); headerSizes.Add(90);
            headers.Add("OBV%-Ret%"); headerSizes.Add(100);

            headers.Add("20D Avg"); headerSizes.Add(100);
            headers.Add("Price"); headerSizes.Add(100);
            headers.Add("+- 20D %"); headerSizes.Add(80);
            headers.Add("Ret to LoBF %"); headerSizes.Add(120);

            ListviewManager.SetHeaders(listView1, headers.ToArray(), true);
            ListviewManager.SetHeaderWidths(listView1, headerSizes.ToArray());

            // Every column from index 3 through 17 holds a number, so each one is right-aligned.
            listView1.Columns[3].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[4].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[5].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[6].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[7].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[8].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[9].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[10].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[11].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[12].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[13].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[14].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[15].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[16].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[17].TextAlign = HorizontalAlignment.Right;
            // This moves Price (data index 15) to the third screen position only. SubItems[15]
            // still holds the price, and frmAroon_Click reads it from there.
            listView1.Columns[15].DisplayIndex = 2;

            FormResize.Resize(this, 0, 0, 1584, 870, true, true, "", false);

            // Showing the form and pumping messages first lets it paint before the long Calculate
            // loop blocks the UI thread.
            Visible = true;
            Application.DoEvents();
            Calculate();
        }

        private void Calculate()
        {
            // BeginUpdate suspends repainting of the list until the EndUpdate after the loop.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            listView1.BeginUpdate();

            // The array is reused for every row, and only indexes 0 to 17 are filled. The
            // ListViewItem constructor builds its own subitems from it.
            string[] list = new string[66];
            string sLine;

            for (int i = 0; i < MainWorker.SymbolCounter; i++)
            {
                lblStatus.Text = "Calculating " + MainWorker.Symbols[i];
                // Pumping messages on each symbol refreshes the status label, and it also lets
                // user events run while the loop is still going.
                Application.DoEvents();
                MainWorker.OpenPriceHistory(MainWorker.Symbols[i], MainWorker.InvestmentType[i]);

                double MomentumScore = 0;
                // If the score text does not parse, MomentumScore stays 0. That value fails the
                // momentum filter whenever the filter is on with a threshold above 0.
                double.TryParse(MainWorker.MomentumScore(), out MomentumScore);


                //each item must be at least 201 days old to compute the indicators
                if (MainWorker.HistoryCounter < 201)
                    continue;

                //Must meet dip emergence filter if set
                if (MainWorker.fltrDipEmergenceInLast8Days)
                {
                    //DIP FILTER
                    if (MainWorker.CalculateShortAverageRateChange() == -1)
                        continue;
                }

                //PRICE FILTER
                if (MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] < 5)
                    continue;

                //AVERAGE TRADING VOLUME SIG FILTER
                if (!AverageTradingVolumeThreshhold())
                    continue;

                //MOMENTUM FILTER
                if (MainWorker.fltrMomentumRequired && MomentumScore < MainWorker.fltrMomentumScore) 
                    continue;

                //OBV 90D FILTER
                double Obv90D = MainWorker.Calculate90DayOBV() * 100;
                // Obv90D is scaled to a percent here, which does not change its sign. The same
                // value is later shown in column 9 and used in column 13.
                if (MainWorker.fltrPositive90DayOBV && Obv90D < 0)
                    continue;
   
                //PRICE ABOVE SMAllest DAY MOVING AVERAGE
                if (MainWorker.fltrPriceGT50DayMA && MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] < MainWorker.Calculate50DayMovingAverage()) 
                    continue;
                //DAILY PRICE > 200 D MOVING AVERAGE
                if (MainWorker.fltrPriceGT200DayMA && MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] < MainWorker.Calculate200DayMovingAverage()) 
                    continue;

                //Line of best fit return FILTER  
                double Y1 = 0;
                double Y2 = 0; 
 
                // The fit is always computed because Y1 and Y2 also feed the trend variance, the
                // price-below-LoBF filter and column 17.
                MainWorker.LineOfBestFitDataCalculation(188, out Y1, out Y2);

                if (MainWorker.fltrOnLineOfBestFitReturn)
                {
                    // The flag picks the direction of the test. For example, with Y1 100 and Y2
                    // 110 the return is 0.10: with the flag set and a limit of 0.15 the symbol is
                    // skipped, and with the flag cleared it is kept.
                    if (MainWorker.fltr9MoTrendVarGreaterThan)
                    {
                        if ((Y2 - Y1) / Y1 < MainWorker.fltrLineOfBestFitVal)
                            continue;
                    }
                    else
                    {
                        if ((Y2 - Y1) / Y1 > MainWorker.fltrLineOfBestFitVal)
                            continue;
                    }
                }
                    

                //9 Mo Trend Var FILTER
                double TrendVar = (MainWorker.TrendQualityEvaluation(Y1, Y2, 188) * 100);
                // TrendVar is a percent while fltr9MOTrendVar is a fraction, so the limit is
                // scaled to match. For example, a limit of 0.05 becomes 5, and a TrendVar of 7.3
                // is skipped.
                if (MainWorker.fltr9MOTrendRequired)
                {
                    if (TrendVar > (MainWorker.fltr9MOTrendVar * 100))
                        continue;
                }

                //AROON RESULTS
                string aroon = MainWorker.AroonResult();
                // The Aroon text is fetched before the filter, and SpecificUpResult and
                // SpecificDownResult are read only after AroonResult has been called. With
                // fltrAroonGreen set, a symbol is kept only when its up result does not exceed its
                // down result.
                if (MainWorker.fltrAroonGreen && MainWorker.SpecificUpResult > MainWorker.SpecificDownResult)
                    continue;

                //PRICE BELOW LINE OF BEST FIT FILTER
                if (MainWorker.fltrPriceBelowLineOfBestFit && (Y2 - MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]) / MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] < MainWorker.fltrPercentBelowLoBF)
                        continue;

                //OBV 20 DAY PEAK FILTER
                if (MainWorker.fltrRequireOBV20DayAvgAt12MonthPeak)
                {
                    if ( !MainWorker.OBV20DayAvgAt12MOPeak())
                        continue;
                }

                //PRICE ABOVE --- BELOW TRHE 20 SMA
                 double MA20D = MainWorker.CalculateMovingAverage(20);
                // MA20D is always computed because columns 14 and 16 use it. With
                // fltrPercentBelow20DayMA at 0.05 and MA20D at 100, a close of 96 gives -0.04 and
                // is skipped, while a close of 94 gives -0.06 and is kept.
                if (MainWorker.fltrPriceLT20DaySMA && ((MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] - MA20D) / MA20D)
                       > (MainWorker.fltrPercentBelow20DayMA * -1))
                        continue;

                // Rec# is the symbol's 1-based position in MainWorker.Symbols, and the
                // double-click handler turns it back into that index.
                list[0] = (i + 1).ToString();
                list[1] = MainWorker.Symbols[i];
                list[2] = aroon;
                list[3] = MainWorker.SpecificUpResult.ToString();
                list[4] = MainWorker.SpecificDownResult.ToString();
                // L-H is down minus up, and Rec is AroonRecommendation of the current down and up
                // values.
                list[5] = (MainWorker.SpecificDownResult - MainWorker.SpecificUpResult).ToString();
                double iAroonRec = MainWorker.AroonRecommendation(MainWorker.SpecificDownResult, MainWorker.SpecificUpResult);
                list[6] = iAroonRec.ToString();
                // The +- column is the previous recommendation minus the current one, so it is
                // positive when the recommendation value has dropped.
                double iAroonRecDif = MainWorker.AroonRecommendation(MainWorker.SpecificDownResultPrevious, MainWorker.SpecificUpResultPrevious) - iAroonRec;
                list[7] = iAroonRecDif.ToString();

                // Both ends are three-day averages of closes, taken from days 90 to 92 back and
                // from the latest three days. For example, 50 and 55 give 10.00. The 201-day
                // minimum keeps these indexes in range.
                double first = (MainWorker.ClosePrice[MainWorker.HistoryCounter - 90] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 91] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 92]) / 3;
                double last = (MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 2] + MainWorker.ClosePrice[MainWorker.HistoryCounter - 3]) / 3;
                double percentChange = (last - first) / first * 100;
                list[8] = percentChange.ToString("N2");

                list[9] = Obv90D.ToString("N2");
                list[10] = MomentumScore.ToString("N2");
                // The Dip column calls CalculateShortAverageRateChange again for display,
                // separately from the dip filter call.
                list[11] = MainWorker.CalculateShortAverageRateChange().ToString();
                list[12] = (TrendVar).ToString("N1");
                // The difference between the 90-day OBV percent and the 90-day price percent, both
                // already in percent units.
                list[13] = (Obv90D - percentChange).ToString("N1");

                list[14] = MA20D.ToString("N2");
                list[15] = MainWorker.ClosePrice[MainWorker.HistoryCounter - 1].ToString("N2");
                // Distance of the latest close from the 20-day average as a percent. For example,
                // close 94 and MA20D 100 give -6.0.
                list[16] = ((MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] - MA20D) / MA20D * 100).ToString("N1");
                // Positive when the latest close is below Y2. For example, Y2 110 and close 100
                // give 10.0.
                list[17] = ((Y2  - MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]) / MainWorker.ClosePrice[MainWorker.HistoryCounter - 1] * 100).ToString("N1");
           
                ListViewItem item1 = new ListViewItem(list);
                FormFunctions.SetAddTextListViewItemAll(this, listView1, item1);
            }

            listView1.EndUpdate();
            Cursor = Cursors.Default;
            lblStatus.Text = "Done!";
            // The date comes from whichever symbol the loop loaded last, not necessarily one that
            // is listed. Without a loaded history the date is left empty.
            sLine = (MainWorker.HistoryCounter > 0 ? MainWorker.CloseDate[MainWorker.HistoryCounter - 1] : "") + " | " + listView1.Items.Count.ToString("N0") + " Listed";
            // The ratio is added only when there are symbols, which avoids dividing by zero. For
            // example, 12 listed of 400 shows 3.0%.
            if(MainWorker.SymbolCounter > 0)
                sLine = sLine + " of " + MainWorker.SymbolCounter.ToString() + " = " + ((double)listView1.Items.Count / MainWorker.SymbolCounter).ToString("P1");

            // Each active filter adds a tag, so the title records which filters produced this
            // list.
            if (MainWorker.fltrPositive90DayOBV) sLine += " | 90 Day OBV+";
 
            if (MainWorker.fltrMomentumRequired) sLine = sLine + " | Mom > " + MainWorker.fltrMomentumScore.ToString();

            if (MainWorker.fltrPriceGT200DayMA) sLine += " | P > 200 Day";
            if (MainWorker.fltrPriceGT50DayMA) sLine += " | P > 50 Day";

            // fltrPercentBelow20DayMA is kept as a fraction, and "P1" shows 0.05 as 5.0%.
            if (MainWorker.fltrPriceLT20DaySMA) sLine = sLine + " | P " + MainWorker.fltrPercentBelow20DayMA.ToString("P1") + " < 20 Day";
            if (MainWorker.fltr9MOTrendRequired) sLine = sLine + " | 9 Mo Trend Var < " + MainWorker.fltr9MOTrendVar.ToString("P1");
            if (MainWorker.fltrAroonGreen) sLine += " | Aroon+";
            if (MainWorker.fltrPriceBelowLineOfBestFit) sLine = sLine + " | P " + MainWorker.fltrPercentBelowLoBF.ToString("P1") + " < LoBF";
            if (MainWorker.fltrOnLineOfBestFitReturn)
            {
                string sGreaterThan = ">";
                // The sign shown follows the same flag that picked the test direction in the loop.
                if (!MainWorker.fltr9MoTrendVarGreaterThan) sGreaterThan = "<";
                sLine = sLine + " | LoBF Ret " + sGreaterThan + " " + MainWorker.fltrLineOfBestFitVal.ToString("P1");
            }

            if (MainWorker.fltrRequireOBV20DayAvgAt12MonthPeak) sLine += " | OBV at Peak";
            if (MainWorker.fltrDipEmergenceInLast8Days) sLine += " | Dip Emerge";
    
            Text = sLine;
            lblStatus.Text = sLine;

            // Rows are striped in two shades here, and again after each sort, because sorting
            // changes the row order.
            MainWorker.AlternateBackcolors(listView1, Color.WhiteSmoke, StringFunctions.StringToColor("235,235,235"));
        }

         
        /// <summary>
        /// Builds a running volume total over the last 251 days into o[1..251], with o[0] at 0.
        /// Each day's volume is added when it exceeds the previous day's volume and subtracted
        /// otherwise. Returns "-100" unless the history has more than 251 entries, which also keeps
        /// a - 1 at or above 0.
        /// </summary>
        private string OBVScore()
        {
            string sRes = "-100";

  
            if (MainWorker.HistoryCounter > 251)
            {
                int c = 1;
                double[] o = new double[252];
                for (int a = MainWorker.HistoryCounter - 251; a < MainWorker.HistoryCounter; a++)
                {
                    if (MainWorker.CloseVolume[a] > MainWorker.CloseVolume[a - 1])
                    {
                        o[c] = o[c - 1] + MainWorker.CloseVolume[a];
                    }
                    else
                    {
                        o[c] = o[c - 1] - MainWorker.CloseVolume[a];
                    }
                    c++;
                }
                
                // Each of the two periods contributes half of the blend. A non-negative blend x
                // gives 1 + x, and a negative one gives 1 / (1 - x). For example, 0.2 gives 1.20
                // and -0.2 gives about 0.83.
                double NumQ1 = o[251] / o[125] - 1;
                double NumY1 = o[251] / o[1] - 1;
                double NumX1 = NumQ1 * 0.5 + NumY1 * 0.5;
                if (NumX1 >= 0)
                    NumX1 = 1 + NumX1;
                else
                    NumX1 = Pow(1 - NumX1, -1);
 
                sRes = NumX1.ToString("N2");
            }
 
            return sRes;
        }


        private void listView1_Click(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// A new Sorter is made on every click. Columns above index 2 sort numerically, and columns
        /// 0 to 2 keep the Sorter's default.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            listView1.ListViewItemSorter = new Sorter();
            Sorter s = (Sorter)listView1.ListViewItemSorter;

            int value = e.Column;
            s.Column = e.Column;
            if (value > 2)
            {
                s.NumericSort = true;
            }

            // A repeat click on the same column flips between descending and ascending, while a
            // different column always starts ascending.
            if (value == sortColumn)
            {
                // Set the sort order to descending when the user clicks on the same column twice
                if (LastSortOrder == 0)
                {
                    s.Order = SortOrder.Descending;
                    LastSortOrder = 1;
                }
                else
                {
                    s.Order = SortOrder.Ascending;
                    LastSortOrder = 0;
                }
            }
            else
            {
                // Set the sort column to the new column.
                // Set the sort order to ascending by default.
                s.Order = SortOrder.Ascending;
                LastSortOrder = 0;

            }
            listView1.Sort();
            sortColumn = s.Column;
            // Clearing the sorter after Sort stops the list from re-sorting itself later.
            // sortColumn keeps the last column for the next toggle.
            listView1.ListViewItemSorter = null;
            s = null;

            MainWorker.AlternateBackcolors(listView1, Color.WhiteSmoke, StringFunctions.StringToColor("235,235,235"));

            btnDone.Focus();
        }
         
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Dividend yield as a percent with two decimals. A close of 0 or less returns "0" instead
        /// of dividing.
        /// </summary>
        private string YieldCalc(int i)
            {
            if (MainWorker.Close[i] > 0)
                    return (MainWorker.Dividend[i] / MainWorker.Close[i] * 100).ToString("N2"); 
                else
                    return "0";
            }

            /// <summary>
            /// Returns the upside to the target as a fraction, not a percent. For example, target
            /// 110 and close 100 give "0.10". Returns "0" if either value is 0 or less.
            /// </summary>
            private string TargetCalc(int i)
            {
            if (MainWorker.Close[i] > 0 && MainWorker.TargetPrice[i] > 0)
                    return ((MainWorker.TargetPrice[i] - MainWorker.Close[i]) / MainWorker.Close[i]).ToString("N2"); 
                else
                    return "0";
             }
        
        /// <summary>
        /// A recommendation above 1.99 gives "-100"; otherwise mtum is passed through unchanged.
        /// </summary>
        private string AnalystRecommendation(int i, string mtum)
        {
            if (MainWorker.AnalystRecommendation[i] > 1.99)
                return "-100";
            else
                 return mtum;             
        }

        /// <summary>
        /// Price over next-year EPS, or 0 if that EPS is not positive, then divided by the growth
        /// percent. For example, close 50 and EPS 2.5 give 20, and growth 0.10 gives 20 / 10 = 2.0.
        /// Growth of 0 or less yields 100.
        /// </summary>
        private string PEG(int i)
        {
            double res = 0;
        
            if(MainWorker.epsNextY[i] > 0)
                 res = MainWorker.Close[i] / MainWorker.epsNextY[i];
            
            if(MainWorker.epsGwthNext5Y[i] > 0)
                    res = res / (MainWorker.epsGwthNext5Y[i] * 100);
            else
                res = 100; 
            
            return res.ToString("N1");
        }

        /// <summary>
        /// Builds one line per selected row with the symbol and Price (SubItems[15]), tab-separated
        /// and ending in CRLF.
        /// </summary>
        private void frmAroon_Click(object sender, EventArgs e)
        {
            string sResult = "";

            if (listView1.Items.Count > 0)
            {
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    if (listView1.Items[i].Selected)
                        sResult = sResult + listView1.Items[i].SubItems[1].Text + "\t" + listView1.Items[i].SubItems[15].Text + "\r\n"; 
                }

                // Clipboard.SetText throws on an empty string, so nothing is copied when no row is
                // selected.
                if (sResult.Length > 0)
                    Clipboard.SetText(sResult);
            }
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
             
                // Every listed symbol is passed in the current display order, so a sort changes
                // the order frmGraph receives.
                frmGraph f1 = new frmGraph();
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    f1.fltrSymbolList.Add(listView1.Items[i].SubItems[1].Text);
                }

                // GCounter gets the selected row's Rec# minus one, which is its index in
                // MainWorker.Symbols.
                int val = int.Parse(listView1.SelectedItems[0].SubItems[0].Text);
                  f1.GCounter = val - 1;

                f1.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                f1.Dispose();
               
            }
            
        }

        /// <summary>
        /// Adds up close price times volume over the last five days and returns true as soon as the
        /// running total passes 20,000,000. For example, a price of 10 with 1,500,000 shares a day
        /// reaches 30,000,000 on the second day.
        /// </summary>
        public bool AverageTradingVolumeThreshhold()
        {
            double volum = 0;
            int tradeDays = 0;

            // sum of the traded value (price * volume) over the last trading days
            for (int i = MainWorker.HistoryCounter - 1; i > MainWorker.HistoryCounter - 6; i--)
              {
                volum = volum + MainWorker.ClosePrice[i] * MainWorker.CloseVolume[i];
                if (volum > 20000000)                       
                    return true;
                tradeDays++;
            }
             
            return false;

        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
        {
                components.Dispose();
        }
            base.Dispose(disposing);
       }

        /// <summary>
        /// AllowColumnReorder lets users drag columns around, but the handlers read SubItems by
        /// data index, so reordering does not affect them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAroon));
            this.listView1 = new System.Windows.Forms.ListView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnDone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.listView1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.ForeColor = System.Drawing.Color.Black;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1560, 823);
            this.listView1.TabIndex = 102;
            this.listView1.TabStop = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(9, 843);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 18);
            this.lblStatus.TabIndex = 103;
            this.lblStatus.Text = "Status";
            // 
            // btnDone
            // 
            this.btnDone.BackColor = System.Drawing.SystemColors.Control;
            this.btnDone.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDone.Location = new System.Drawing.Point(1501, 842);
            this.btnDone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(71, 27);
            this.btnDone.TabIndex = 0;
            this.btnDone.Text = "&Done";
            this.btnDone.UseVisualStyleBackColor = false;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // frmAroon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1584, 870);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.listView1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmAroon";
            this.Text = "Data mining....";
            this.Load += new System.EventHandler(this.frmAroon_Load);
            this.Click += new System.EventHandler(this.frmAroon_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
     }
    }
