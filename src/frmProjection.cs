/*
 * Builds a projection table in a list view for the stock at GCounter. It downloads a financials
 * page and reads five fiscal years of sales, basic EPS and shares outstanding, then adds yearly
 * high and low closing prices from MainWorker's price history. It averages the last three years of
 * price-to-earnings and price-to-sales ratios and applies them to extrapolated EPS and sales per
 * share to project five years of prices. Those prices become annualized returns from the current
 * close, plus the current yield. Every row is built in one shared 66-slot string array that is
 * cleared after each row, and the per-year arrays carry values between rows, so the row order in
 * DisplayData matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace ZalleDor
{
    public partial class frmProjection : Form
    {
        /// <summary>
        /// Per-year values by slot: 0–4 are the five historical fiscal years, oldest first, shown
        /// in columns 1–5 (slot s in column s + 1). Slots 5–9 are the five projected years, shown
        /// in columns 7–11 (slot s in column s + 2). Slots 10–19 are never touched here.
        /// </summary>
        double[] sales = new double[20];
        /// <summary>
        /// Slots 5–9 first hold the projection from historical EPS growth; the Analyst EPS row
        /// later overwrites them, after every row that needs the first projection has been built.
        /// </summary>
        double[] eps = new double[20];
        double[] shares = new double[20];
        double[] peHigh = new double[20];
        double[] peLow = new double[20];
        /// <summary>
        /// Slots 0–4 are filled by GetHighAndLow from closing prices; slots 5–9 are set in
        /// DisplayData to the mean of the PE-based and PSR-based projected prices.
        /// </summary>
        double[] stkHigh = new double[20];
        double[] stkLow = new double[20];
        /// <summary>
        /// Slots 0–4 hold historical price-to-sales ratios, but slots 5–9 hold projected prices
        /// (average ratio times projected sales per share), so one array mixes ratios and dollar
        /// values.
        /// </summary>
        double[] stkPSRHigh = new double[20];
        double[] stkPSRLow = new double[20];
        /// <summary>
        /// Only slots 5–9 are written: projected prices from an averaged historical PE times
        /// projected EPS.
        /// </summary>
        double[] stkPEHigh = new double[20];
        double[] stkPELow = new double[20];
        /// <summary>
        /// Index into MainWorker's per-symbol arrays for the stock on screen; it is public so it
        /// can be set before the timer runs the first DisplayData, and btnNext_Click advances it.
        /// </summary>
        public int GCounter = 0;
        /// <summary>
        /// DisplayData replaces this with the Last FY year when the page yields one; otherwise the
        /// previous value stays, and GetHighAndLow uses its last four characters as the year.
        /// </summary>
        string StartingDate = "01/01/1997";
        public frmProjection()
        {
            
            InitializeComponent();
        }

        private void frmProjection_Load(object sender, EventArgs e)
        {
            ZalleDor.FormResize.Resize(this, 0, 0, 1449, 977, true, true, "", false);
            lblRetrieve.Text = "Retrieving online data, relax...\r\n" +
                "\r\n" +
                "Projections based on actual data.  Current yield, if any, is added to return projections." +
                "\r\n" +
                "\r\n" +
                "Analyst estimates not in average but included at bottom.";
            // Twelve headers: the label column, five historical years ending with Last FY, a
            // Projected column for averages and growth rates, then five projected years starting
            // with This FY.
            List<string> headers = new List<string>();
            List<int> widths = new List<int>();
            headers.Add("Description");
            widths.Add(200);
            headers.Add("-5 Years");
            widths.Add(100);
            headers.Add("-4 Years");
            widths.Add(100);
            headers.Add("-3 Years");
            widths.Add(100);
            headers.Add("-2 Years");
            widths.Add(100);
            headers.Add("Last FY");
            widths.Add(100);
            headers.Add("Projected");
            widths.Add(100);
            headers.Add("This FY");
            widths.Add(100);
            headers.Add("2 Years");
            widths.Add(100);
            headers.Add("3 Years");
            widths.Add(100);
            headers.Add("4 Years");
            widths.Add(100);
            headers.Add("5 Years");
             
            ZalleDor.ListviewManager.SetHeaders(listView1, headers.ToArray(), true);
            ZalleDor.ListviewManager.SetHeaderWidths(listView1, widths.ToArray());
            

            // Every numeric column (1–11) is right-aligned; column 0 keeps the default alignment
            // for labels.
            listView1.Columns[1].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[2].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[3].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[4].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[5].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[6].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[7].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[8].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[9].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[10].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[11].TextAlign = HorizontalAlignment.Right;

            // The timer runs DisplayData after Load has returned, from the message loop, so the
            // form can appear before the blocking download; tmrStart_Tick turns the timer off so
            // this happens once.
            tmrStart.Enabled = true;
        }
        /// <summary>
        /// Rebuilds the whole table for GCounter from scratch. Each row sets slot 0 to its label,
        /// fills columns 1–5 with history, column 6 with an average or rate, and columns 7–11 with
        /// projections, then adds the row and clears the array.
        /// </summary>
        private void DisplayData()
        {

            lblRetrieve.Visible = true;
            Cursor.Current = Cursors.WaitCursor;

            double tmpYield = 0;
            double tmpPE = 0;

            // Yield and PE stay 0 when the close is not positive, and PE also stays 0 when
            // next-year EPS is not positive, which avoids dividing by zero. For example, a
            // dividend of 2.00 on a close of 50.00 gives a yield of 4%, which is added to every
            // return row below.
            if (MainWorker.Close[GCounter] > 0)
            {
                tmpYield = MainWorker.Dividend[GCounter] / MainWorker.Close[GCounter];
                if (MainWorker.epsNextY[GCounter] > 0) tmpPE = MainWorker.Close[GCounter] / MainWorker.epsNextY[GCounter];
            }

            // The trailing date is read from whatever price history MainWorker holds at this
            // point; GetHighAndLow loads this symbol's history later in this method.
            string Header = MainWorker.Symbols[GCounter] + "   " + MainWorker.Name[GCounter] + "   " + MainWorker.Category[GCounter] + "   " +
                MainWorker.Close[GCounter].ToString("C2") + "   " + MainWorker.Change[GCounter].ToString("P2") + "   Yield = "
                + tmpYield.ToString("P2") + "    PE = " + tmpPE.ToString("N0") + "   " + (MainWorker.HistoryCounter > 0 ? MainWorker.CloseDate[MainWorker.HistoryCounter - 1] : "");
            this.Text = "Projections for - " + Header;
            lblDescription.Text = Header;
            listView1.Items.Clear();
            // DoEvents lets the new title, the emptied list and the wait label repaint before the
            // download below blocks the UI thread.
            Application.DoEvents();

            string url = "https://www.marketwatch.com/investing/stock/" + MainWorker.Symbols[GCounter] + "/financials";

            // The page is fetched once, and every parser below searches this same string from its
            // start.
            string html = ZalleDor.WebData.GetWebDataString(url, "ISO-8859-1", true, 200000);

            lblRetrieve.Visible = false;


            // Only slots 0–11 line up with the list's columns: 0 is the label and 1–11 are the
            // year and Projected columns.
            string[] qSubItems = new string[66];
            ZalleDor.FormFunctions.SetClearListView(this, listView1);

            qSubItems[0] = "Date";
            // If the fiscal-year marker is missing, the result is "0". TryParse then gives 0, the
            // year cells after column 1 stay blank, and StartingDate is left unchanged.
            qSubItems[1] = ReturnLastYear(html);
            int from = 0;
            int.TryParse(qSubItems[1], out from);
            if (from > 0)
            {
                // With first year Y in column 1, columns 2–5 get Y+1 to Y+4 and columns 7–11 get
                // Y+5 to Y+9; column 6 stays blank. On the x == 4 pass, column 5 (Last FY) has
                // just been written, so StartingDate takes that year and GetHighAndLow's price
                // years line up with these columns.
                for (int x = 1; x < 5; x++)
                {
                    qSubItems[x + 1] = (from + x).ToString();
                    if (x == 4) StartingDate = qSubItems[5].Substring(qSubItems[5].Length - 4);
                }
                for (int x = 6; x < 11; x++)
                {
                    qSubItems[x + 1] = (from + -1 + x).ToString();
                }
            }
            ListViewItem lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            // Clearing after each row keeps values out of the next one, since most rows fill only
            // some columns and ReturnSpecificValues writes only as many cells as the page lists.
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Sales (Mil)";
            // Raw page values land from column 1 on in the page's order. The Format step reads
            // columns 1–5 and overwrites columns 1–11 with formatted history, the growth rate and
            // projections.
            ReturnSpecificValues(html, "Sales/Revenue", ref qSubItems);
            FormatAndStoreSalesFromParse(ref qSubItems);
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "EPS";
            ReturnSpecificValues(html, "Basic", ref qSubItems);
            FormatAndStoreEPSFromParse(ref qSubItems);
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Shares (Mil)";
            ReturnSpecificValues(html, "Outstanding", ref qSubItems);
            FormatAndStoreSharesFromParse(ref qSubItems);
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // Blank separator row; it also counts toward the fixed item positions 5–7 that the
            // combined-price loop writes into.
            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // This must run before the price rows, because it fills stkHigh and stkLow slots 0–4.
            // The three rows that follow become list items 5, 6 and 7, which the loop after the
            // PSR rows fills in for the projected years.
            GetHighAndLow();
            qSubItems[0] = "High Price";
            for (int x = 1; x < 6; x++) qSubItems[x] = stkHigh[x - 1].ToString("C2");
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Low Price";
            for (int x = 1; x < 6; x++) qSubItems[x] = stkLow[x - 1].ToString("C2");
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Avg Price";
            for (int x = 1; x < 6; x++)
            {
                double tmp = (stkHigh[x - 1] + stkLow[x - 1]) / 2;
                qSubItems[x] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // Each historical year's high PE is its high close over its EPS. A zero EPS, including
            // one that failed to parse, gives infinity or NaN rather than an exception, as with
            // any double division.
            qSubItems[0] = "High PE";
            for (int x = 1; x < 6; x++)
            {
                peHigh[x - 1] = stkHigh[x - 1] / eps[x - 1];
                qSubItems[x] = peHigh[x - 1].ToString("N0");
            }
            // Only the last three historical years (slots 2–4) are averaged. For example, PEs of
            // 18, 20 and 22 average 20, and projected EPS of 3.00 then gives a projected high
            // price of 60.00.
            double avgHighPE = (peHigh[2] + peHigh[3] + peHigh[4]) / 3;
            qSubItems[6] = avgHighPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                stkPEHigh[x - 1] = avgHighPE * eps[x - 1];
                qSubItems[x + 1] = stkPEHigh[x - 1].ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Low PE";
            for (int x = 1; x < 6; x++)
            {
                peLow[x - 1] = stkLow[x - 1] / eps[x - 1];
                qSubItems[x] = peLow[x - 1].ToString("N0");
            }
            double avgLowPE = (peLow[2] + peLow[3] + peLow[4]) / 3;
            qSubItems[6] = avgLowPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                stkPELow[x - 1] = avgLowPE * eps[x - 1];
                qSubItems[x + 1] = stkPELow[x - 1].ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Average PE";
            for (int x = 1; x < 6; x++)
            {
                double tmp = (stkHigh[x - 1] + stkLow[x - 1]) / 2 / eps[x - 1];
                qSubItems[x] = tmp.ToString("N0");
            }
            // The projected PE is the mean of the high and low three-year averages, not an average
            // of the historical Average PE cells to its left.
            double avgCurrentPE = (avgHighPE + avgLowPE) / 2;
            qSubItems[6] = avgCurrentPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                double tmp = avgCurrentPE * eps[x - 1];
                qSubItems[x + 1] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "High PSR";
            for (int x = 1; x < 6; x++)
            {
                // Price over sales per share. Sales and shares are both kept in raw units (only
                // the display divides by a million), so the scaling cancels. For example, sales of
                // 2,000,000,000 over 100,000,000 shares is 20.00 per share, and a 60.00 high gives
                // 3.0.
                stkPSRHigh[x - 1] = stkHigh[x - 1] / (sales[x - 1] / shares[x - 1]);
                qSubItems[x] = stkPSRHigh[x - 1].ToString("N1");
            }
            // From the next loop on, slots 5–9 of this array hold projected prices instead of
            // ratios.
            double avgPSRHigh = (stkPSRHigh[2] + stkPSRHigh[3] + stkPSRHigh[4]) / 3;
            qSubItems[6] = avgPSRHigh.ToString("N1");
            for (int x = 6; x < 11; x++)
            {
                stkPSRHigh[x - 1] = avgPSRHigh * (sales[x - 1] / shares[x - 1]);
                qSubItems[x + 1] = stkPSRHigh[x - 1].ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Low PSR";
            for (int x = 1; x < 6; x++)
            {
                stkPSRLow[x - 1] = stkLow[x - 1] / (sales[x - 1] / shares[x - 1]);
                qSubItems[x] = stkPSRLow[x - 1].ToString("N1");
            }
            double avgPSRLow = (stkPSRLow[2] + stkPSRLow[3] + stkPSRLow[4]) / 3;
            qSubItems[6] = avgPSRLow.ToString("N1");
            for (int x = 6; x < 11; x++)
            {
                stkPSRLow[x - 1] = avgPSRLow * (sales[x - 1] / shares[x - 1]);
                qSubItems[x + 1] = stkPSRLow[x - 1].ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Avg PSR";
            for (int x = 1; x < 6; x++)
            {
                double tmp = (stkLow[x - 1] + stkHigh[x - 1]) / 2 / (sales[x - 1] / shares[x - 1]);
                qSubItems[x] = tmp.ToString("N1");
            }
            // As with PE, the projected average PSR is the mean of the high and low three-year
            // averages.
            double avgPSR = (avgPSRHigh + avgPSRLow) / 2;
            qSubItems[6] = avgPSR.ToString("N1");
            for (int x = 6; x < 11; x++)
            {
                double tmp = avgPSR * (sales[x - 1] / shares[x - 1]);
                qSubItems[x + 1] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // Projected high and low are the means of the PE-based and PSR-based prices; for
            // example, 60.00 and 50.00 give 55.00. They are written into items 5, 6 and 7 (High,
            // Low and Avg Price) at columns 7–11, which relies on those rows keeping their
            // positions. stkHigh and stkLow slots 5–9 now hold these combined values for the
            // return rows.
            for (int x = 6; x < 11; x++)
            {
                stkHigh[x - 1] = (stkPEHigh[x - 1] + stkPSRHigh[x - 1]) / 2;
                listView1.Items[5].SubItems[x + 1].Text = stkHigh[x - 1].ToString("C2");
                stkLow[x - 1] = (stkPELow[x - 1] + stkPSRLow[x - 1]) / 2;
                listView1.Items[6].SubItems[x + 1].Text = stkLow[x - 1].ToString("C2");
                listView1.Items[7].SubItems[x + 1].Text = ((stkHigh[x - 1] + stkLow[x - 1]) / 2).ToString("C2");
            }

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Avg High Return";
            for (int x = 6; x < 11; x++)
            {
                // Each return compounds from today's close to the projected price over x - 5
                // years, so column 7 covers one year and column 11 five years; the current yield
                // is then added as a flat rate.
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkHigh[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Avg Low Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkLow[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Avg Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], (stkLow[x - 1] + stkHigh[x - 1]) / 2, x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PE High Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkPEHigh[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PE Low Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkPELow[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PE Avg Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], (stkPEHigh[x - 1] + stkPELow[x - 1]) / 2, x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PSR High Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkPSRHigh[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PSR Low Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], stkPSRLow[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "PSR Avg Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], (stkPSRLow[x - 1] + stkPSRHigh[x - 1]) / 2, x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // This must come after every row that uses the historical EPS projection, because it
            // overwrites eps slots 5–9. Slot 5 becomes next year's analyst EPS, and each later
            // slot grows by the analyst five-year rate; 2.00 at 10% gives 2.20, then 2.42. Column
            // 6 shows that rate.
            qSubItems[0] = "Analyst EPS Est & Gwth";
            qSubItems[6] = MainWorker.epsGwthNext5Y[GCounter].ToString("P1");
            for (int x = 6; x < 11; x++)
            {
                if (x == 6) eps[x - 1] = MainWorker.epsNextY[GCounter]; else eps[x - 1] = eps[x - 2] * (MainWorker.epsGwthNext5Y[GCounter] + 1);
                qSubItems[x + 1] = eps[x - 1].ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);



            // The analyst prices apply the historical three-year average PEs to the analyst EPS;
            // column 6 shows which PE was used.
            qSubItems[0] = "Analyst High Price";
            qSubItems[6] = "PE = " + avgHighPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                double tmp = avgHighPE * eps[x - 1];
                qSubItems[x + 1] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Analyst Low Price";
            qSubItems[6] = "PE = " + avgLowPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                double tmp = avgLowPE * eps[x - 1];
                qSubItems[x + 1] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Analyst Avg Price";
            qSubItems[6] = "PE = " + avgCurrentPE.ToString("N0");
            for (int x = 6; x < 11; x++)
            {
                double tmp = avgCurrentPE * eps[x - 1];
                qSubItems[x + 1] = tmp.ToString("C2");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "";
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // Same return formula as above, with the target price rebuilt from the PE average and
            // the analyst EPS.
            qSubItems[0] = "Analyst High Return";
            for (int x = 6; x < 11; x++)
            {                
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], avgHighPE * eps[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Analyst Low Return";
            for (int x = 6; x < 11; x++)
            {                
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], avgLowPE * eps[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            qSubItems[0] = "Analyst Avg Return";
            for (int x = 6; x < 11; x++)
            {
                double tmp = MainWorker.CompoundAnnualGrowthRate(MainWorker.Close[GCounter], avgCurrentPE * eps[x - 1], x - 5) + tmpYield;
                qSubItems[x + 1] = tmp.ToString("P1");
            }
            lvi = new ListViewItem(qSubItems);
            ZalleDor.FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
            ClearSubItems(ref qSubItems);

            // Alternating shading by item index, applied once every row exists.
            foreach (ListViewItem l in listView1.Items)
            {
                if (l.Index % 2 == 0) l.BackColor = Color.White; else l.BackColor = Color.AntiqueWhite;
            }


            Cursor.Current = Cursors.Default;

           
        }
        /// <summary>
        /// Sets all 66 slots to empty strings so the next row starts blank; the count is fixed and
        /// matches the array created in DisplayData.
        /// </summary>
        private void ClearSubItems(ref string[] qSubItems)
        {
            for (int x = 0; x < 66; x++) qSubItems[x] = "";
        }
        /// <summary>
        /// Returns a four-character year string, or "0" when the page is 10 characters or shorter
        /// or lacks the fiscal-year marker. It finds the first "&lt;th scope=" after the marker and
        /// takes four characters starting 16 characters into that match. A marker at index 0 counts
        /// as missing because of the &gt; 0 test.
        /// </summary>
        private string ReturnLastYear(string html)
        {
            if (html.Length > 10)
            {
                int indx = html.IndexOf(">Fiscal year");
                if (indx > 0)
                {
                     
                    indx = html.IndexOf("<th scope=", indx)+16;
                    return html.Substring(indx, 4);
                }
                else return "0";
            }
            else return "0";
        }
        /// <summary>
        /// Finds the first occurrence of tag anywhere in the page, takes the text between the next
        /// "[" and the following "]", splits it on commas, and writes the pieces, untrimmed and
        /// unparsed, from slot 1 on. A short tag such as "Basic" matches wherever it first appears.
        /// When the tag is missing or the page is short, qSubItems is left as it was.
        /// </summary>
        private string ReturnSpecificValues(string html, string tag, ref string[] qSubItems)
        {
            if (html.Length > 10)
            {
                int indx2 = html.IndexOf(tag);
                if (indx2 > 0)
                {
                    indx2 = html.IndexOf("[", indx2) + 1;
                    int lstindx = html.IndexOf("]", indx2);
                    string tmp = html.Substring(indx2, lstindx - indx2);

                    string[] tmpSales = tmp.Split(',');
                    int count = 1;
                    foreach (var i in tmpSales)
                    {
                        qSubItems[count] = i;

                        count++;
                    }
                    return html.Substring(indx2, 4);
                }
                else return "0";
            }
            else return "0";
        }
        /// <summary>
        /// Columns 1–5 are parsed into slots 0–4; text that does not parse, such as an empty cell,
        /// becomes 0.
        /// </summary>
        private void FormatAndStoreSalesFromParse(ref string[] qSubItems)
        {
            for (int x = 1; x < 6; x++)
            {
                double tmpSales = 0;
                double.TryParse(qSubItems[x], out tmpSales);
                sales[x - 1] = tmpSales;
                qSubItems[x] = (tmpSales / 1000000).ToString("N0");
            }
            // Growth is the plain mean of the last two year-over-year changes: sales of 100, 110
            // and 121 give 10% and 10%, so 10%. Each projected year multiplies the previous one by
            // 1 + growth, so This FY becomes 133.1.
            double avgSalesGwth = ((sales[3] - sales[2]) / sales[2] + (sales[4] - sales[3]) / sales[3]) / 2;
            qSubItems[6] = avgSalesGwth.ToString("P1");
            avgSalesGwth = avgSalesGwth + 1;
            for (int x = 6; x < 11; x++)
            {
                sales[x - 1] = sales[x - 2] * avgSalesGwth;
                qSubItems[x + 1] = (sales[x - 1] / 1000000).ToString("N0");
            }
        }
        private void FormatAndStoreEPSFromParse(ref string[] qSubItems)
        {
            for (int x = 1; x < 6; x++)
            {
                double tmpEPS = 0;
                double.TryParse(qSubItems[x], out tmpEPS);
                eps[x - 1] = tmpEPS;
                qSubItems[x] = tmpEPS.ToString("N2");
            }

            // Years are paired to smooth single-year swings, and slot 0 is not used. EPS of 1.00,
            // 1.20, 1.40 and 1.60 in slots 1–4 give a start of 1.10 and an end of 1.50; the
            // compound rate between them over 2 periods then drives every projected year.
            double epsBeg = (eps[2] + eps[1]) / 2;
            double epsEnd = (eps[4] + eps[3]) / 2;
            double epsAvgGwth = MainWorker.CompoundAnnualGrowthRate(epsBeg, epsEnd, 2);
            qSubItems[6] = epsAvgGwth.ToString("P1");
            epsAvgGwth = epsAvgGwth + 1;
            for (int x = 6; x < 11; x++)
            {
                eps[x - 1] = eps[x - 2] * epsAvgGwth;
                qSubItems[x + 1] = eps[x - 1].ToString("C2");
            }
        }
        /// <summary>
        /// Projected shares stay at the last historical count, so projected sales per share grows
        /// at the sales growth rate.
        /// </summary>
        private void FormatAndStoreSharesFromParse(ref string[] qSubItems)
        {
            for (int x = 1; x < 6; x++)
            {
                double tmpShares = 0;
                double.TryParse(qSubItems[x], out tmpShares);
                shares[x - 1] = tmpShares;
                qSubItems[x] = (tmpShares / 1000000).ToString("N0");
            }
            for (int x = 6; x < 11; x++)
            {
                shares[x - 1] = shares[x - 2];
                qSubItems[x + 1] = (shares[x - 1] / 1000000).ToString("N0");
            }
        }

        private void tmrStart_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first matters because DisplayData calls Application.DoEvents,
            // which would otherwise let further ticks start DisplayData again mid-run.
            tmrStart.Enabled = false;
            DisplayData();
        }
        private void GetHighAndLow()
        {
            // The loop below reads MainWorker.HistoryCounter, CloseDate and ClosePrice, so this
            // call has to come first.
            MainWorker.OpenPriceHistory(MainWorker.Symbols[GCounter], MainWorker.InvestmentType[GCounter]);
            if (StartingDate.Length > 4) StartingDate = StartingDate.Substring(StartingDate.Length - 4);
            // Slot 4's window runs from one year before 12/31 of StartingDate's year up to that
            // date, both ends inclusive; the string is parsed with the current culture's date
            // rules.
            string tmp = "12/31/" + StartingDate;
            DateTime yearEnd = DateTime.Now;
            DateTime.TryParse(tmp, out yearEnd);
            DateTime yearBeg = yearEnd.AddYears(-1);
            DateTime tmpHistDate = DateTime.Now;

            int indx = 4;
            // Sentinels: a year with no prices keeps a high of 0 and a low of 1,000,000,000. All five
            // years are reset, so a short history keeps none of the previous stock's prices.
            for (int y = 0; y < 5; y++)
            {
                stkHigh[y] = 0;
                stkLow[y] = 1000000000;
            }
            // Slots only step backward, so history must be in ascending date order for each entry
            // to land in its own year. Entries newer than the window's end fall in no window and
            // are skipped.
            for (int x = MainWorker.HistoryCounter - 1; x > 0; x--)
            {
                DateTime.TryParse(MainWorker.CloseDate[x], out tmpHistDate);
                // An entry older than the window moves to the previous slot and shifts the window
                // back one year; once slot 0 is passed, the method returns and older entries are
                // never read.
                if (tmpHistDate < yearBeg)
                {
                    indx--;
                    if (indx < 0)
                    {
                        return;
                    }
                    else
                    {
                        yearBeg = yearBeg.AddYears(-1);
                        yearEnd = yearEnd.AddYears(-1);
                        stkHigh[indx] = 0;
                        stkLow[indx] = 1000000000;
                    }
                }
                if (tmpHistDate >= yearBeg && tmpHistDate <= yearEnd)
                {
                    double tmpPrice = MainWorker.ClosePrice[x];
                    if (MainWorker.ClosePrice[x] > stkHigh[indx]) stkHigh[indx] = MainWorker.ClosePrice[x];
                    if (MainWorker.ClosePrice[x] < stkLow[indx]) stkLow[indx] = MainWorker.ClosePrice[x];
                }

            }
        }

        /// <summary>
        /// Searches forward for the next symbol whose type is "S". If none remains, it wraps to
        /// index 0 with a beep and shows that symbol without checking its type.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            for (int x = GCounter + 1; x < MainWorker.SymbolCounter; x++)
            {
                if (MainWorker.InvestmentType[x] == "S")
                {
                    GCounter = x;
                    DisplayData();
                    return;
                }
            }
            GCounter = 0;
            SystemSounds.Beep.Play();
            DisplayData();
        }
    }
}
