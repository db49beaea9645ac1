using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using ZalleDor;

namespace ZalleDor
{
    /// <summary>
    /// Volatility table for every list symbol that is not type "M" and has more than 20 days of
    /// history: 20-day and 5-day averages of highs and lows, their ranges, and volume figures.
    /// </summary>
    public class frmVolatility : Form
    {
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnGraph;
        /// <summary>
        /// -1 until the first column click, so the first sort is ascending.
        /// </summary>
        int sortColumn = -1;    // Set variable used when sorting.
        int LastSortOrder = 0;    // Set variable used when sorting.
        private System.ComponentModel.IContainer components = null;

        public frmVolatility()
        {
            InitializeComponent();
        }

        private void frmVolatility_Load(object sender, EventArgs e)
        {
            List<string> headers = new List<string>();
            List<int> headersWidth = new List<int>();
            headers.Add("Rec#");
            headersWidth.Add(60);
            headers.Add("Symbol");
            headersWidth.Add(70);
            headers.Add("Close");
            headersWidth.Add(75);
            headers.Add("20 DAH");
            headersWidth.Add(90);
            headers.Add("20 DAL");
            headersWidth.Add(90);
            headers.Add("5 DAH");
            headersWidth.Add(90);
            headers.Add("5 DAL");
            headersWidth.Add(90);
            headers.Add("5 Day Avg");
            headersWidth.Add(100);
            headers.Add("% Low to Avg");
            headersWidth.Add(150);
            headers.Add("% Close to Avg");
            headersWidth.Add(150);
            headers.Add("Avg Short Range");
            headersWidth.Add(150);
            headers.Add("Avg Long Range");
            headersWidth.Add(150);
            headers.Add("20 D Av Cst");
            headersWidth.Add(200);
            headers.Add("OBV");
            headersWidth.Add(100);
            headers.Add("OBV %");
            headersWidth.Add(100);
            headers.Add("Next Earnings");
            headersWidth.Add(100);

            // Setup the headings for the list box.
            ListviewManager.SetHeaders(listView1, headers.ToArray(), true);
            ListviewManager.SetHeaderWidths(listView1, headersWidth.ToArray());
            // Columns 2 to 14 hold numbers; Symbol and Next Earnings stay left-aligned.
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
            listView1.Columns[12].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[13].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[14].TextAlign = HorizontalAlignment.Right;

            // Resize the form.
            FormResize.Resize(this, 0, 0, 1884, 827, true, true, "", false);

            // Make sure form is visible.
            this.Visible = true;
            Application.DoEvents();

            // Calculate.
            Calculate();
        }

        #region Calculate
        private void Calculate()
        {
            listView1.Items.Clear();
            listView1.BeginUpdate();

            // Loop through all symbols.
            for (int I = 0; I < MainWorker.SymbolCounter; I++)
            {
                // Rows skipped here or for short history leave gaps in Rec#, which still equals
                // list row plus one.
                if (MainWorker.InvestmentType[I] != "M")
                {
                    lblStatus.Text = "Calculating " + MainWorker.Symbols[I];
                    Application.DoEvents();

                    // Open the symbol price history file.
                    MainWorker.OpenPriceHistory(MainWorker.Symbols[I], MainWorker.InvestmentType[I]);

                    // Make sure we have enough data.
                    if (MainWorker.HistoryCounter > 20)
                    {
                        int TotalX = MainWorker.HistoryCounter - 20;
                        double H20 = 0;
                        double L20 = 0;
                        double OVC = 0;
                        double AC = 0;
                        double HL = 0;
                        double H5 = 0;
                        double L5 = 0;
                        double L520 = 0;
                        // MH5 starts high and L520 at 0, so after the loop MH5 is the lowest high
                        // and L520 the highest low of the last five days.
                        double MH5 = 1000000;
                        byte CNT5 = 0;
                        for (int J = TotalX; J < MainWorker.HistoryCounter; J++)
                        {
                            H20 = H20 + MainWorker.HighPrice[J];
                            L20 = L20 + MainWorker.LowPrice[J];
                            OVC = OVC + MainWorker.CloseVolume[J];
                            // Volume-weighted sum of each day's midpoint, divided by total volume
                            // below. Volume 100 at mid 10 and 300 at mid 12 give 4600 / 400 =
                            // 11.5.
                            AC = AC + (MainWorker.CloseVolume[J] * ((MainWorker.HighPrice[J] + MainWorker.LowPrice[J]) / 2));
                            // An unchanged close counts as down, subtracting that day's volume.
                            if (MainWorker.ClosePrice[J] <= MainWorker.ClosePrice[J - 1])
                                HL = HL - MainWorker.CloseVolume[J];
                            else
                                HL = HL + MainWorker.CloseVolume[J];
                            // Picks the last five rows: with HistoryCounter 100, J runs 95 to 99,
                            // so CNT5 ends at 5 and the divisions below never hit zero.
                            if (J > MainWorker.HistoryCounter - 6)
                            {
                                // Last five days.
                                H5 = H5 + MainWorker.HighPrice[J];
                                L5 = L5 + MainWorker.LowPrice[J];
                                if (MainWorker.HighPrice[J] < MH5)
                                    MH5 = MainWorker.HighPrice[J];
                                if (MainWorker.LowPrice[J] > L520)
                                    L520 = MainWorker.LowPrice[J];
                                CNT5++;
                            }
                        }
                        H20 = H20 / (MainWorker.HistoryCounter - TotalX);
                        L20 = L20 / (MainWorker.HistoryCounter - TotalX);
                        H5 = H5 / CNT5;
                        L5 = L5 / CNT5;
                        double LD = (H20 - L20) / L20;
                        double LD5 = (H5 - L5) / L5;
                        double LD520 = (MH5 - L520) / L520;
                        // With no volume in the window, OV and ACT come out 0 instead of dividing
                        // by zero, because HL and AC are 0 too.
                        if (OVC == 0)
                            OVC = 1;
                        double OV = HL / OVC;
                        double ACT = AC / OVC;
                        double AV5 = (H5 + L5) / 2;
                        // Relative gap between the five-day mid average and the latest close:
                        // average 105 and close 100 give 0.05, shown as 5.00.
                        double ACD5 = (AV5 - MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]) / MainWorker.ClosePrice[MainWorker.HistoryCounter - 1];
                        double ACD5L = (AV5 - L5) / L5;

                        // Set the display array.
                        string[] display_array = new string[66];
                        // Rec# is the one-based list position; btnGraph turns it back into
                        // GCounter.
                        display_array[0] = (I + 1).ToString();
                        display_array[1] = MainWorker.Symbols[I];
                        display_array[2] = MainWorker.Close[I].ToString("N2");
                        display_array[3] = H20.ToString("N2");
                        display_array[4] = L20.ToString("N2");
                        display_array[5] = H5.ToString("N2");
                        display_array[6] = L5.ToString("N2");
                        display_array[7] = AV5.ToString("N2");
                        display_array[8] = (ACD5L * 100).ToString("N2");
                        display_array[9] = (ACD5 * 100).ToString("N2");
                        display_array[10] = (LD5 * 100).ToString("N2");
                        display_array[11] = (LD * 100).ToString("N2");
                        display_array[12] = ACT.ToString("N2");
                        display_array[13] = HL.ToString("N0");
                        display_array[14] = (OV * 100).ToString("N2");
                        display_array[15] = MainWorker.NextEarningsDate[I];

                        // Add entry to list view.
                        ListViewItem lvi = new ListViewItem(display_array);
                        FormFunctions.SetAddTextListViewItemAll(this, listView1, lvi);
                    }
                }
            }
            lblStatus.Text = "Done!";
            listView1.EndUpdate();
            // Stripes are set once by position; sorting later moves rows with their colours.
            foreach (ListViewItem x in listView1.Items)
            {
                if (x.Index % 2 == 0)
                {
                    x.BackColor = Color.White;
                }
                else
                {
                    x.BackColor = Color.AntiqueWhite;
                }
            }
        }
        #endregion

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Sort the items when the column is clicked.
            this.listView1.ListViewItemSorter = new Sorter();
            Sorter sorter = (Sorter)this.listView1.ListViewItemSorter;
            int selected_column = e.Column;

            // Store the sort column.
            sorter.Column = e.Column;

            // Set data types.
            if (selected_column != 1 && selected_column != 15)
            {
                // Numeric columns.
                sorter.NumericSort = true;
            }

            // Only change sort order if clicked column the same as the last one.
            if (selected_column == sortColumn)
            {
                if (LastSortOrder == 0)
                {
                    sorter.Order = System.Windows.Forms.SortOrder.Descending;
                    LastSortOrder = 1;
                }
                else
                {
                    sorter.Order = System.Windows.Forms.SortOrder.Ascending;
                    LastSortOrder = 0;
                }
            }
            else
            {
                sorter.Order = System.Windows.Forms.SortOrder.Ascending;
                LastSortOrder = 0;
            }

            // Sort.
            this.listView1.Sort();

            // Save the sorted column.
            sortColumn = sorter.Column;

            // Set back the ListViewItemSorter property.
            this.listView1.ListViewItemSorter = null;
            sorter = null;
        }

        private void btnGraph_Click(object sender, EventArgs e)
        {
            // Graph the selected symbol.
            if (listView1.SelectedItems.Count > 0)
            {
                int SN = Int32.Parse(listView1.SelectedItems[0].SubItems[0].Text);
                frmGraph frm = new frmGraph();
                frm.GCounter = SN - 1;
                frm.ShowDialog();
                MainWorker.SaveList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVolatility));
            this.listView1 = new System.Windows.Forms.ListView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnGraph = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.BackColor = System.Drawing.Color.White;
            this.listView1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(4, 1);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1877, 795);
            this.listView1.TabIndex = 101;
            this.listView1.TabStop = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(1, 800);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 18);
            this.lblStatus.TabIndex = 102;
            this.lblStatus.Text = "Status";
            // 
            // btnGraph
            // 
            this.btnGraph.Location = new System.Drawing.Point(1694, 800);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(148, 28);
            this.btnGraph.TabIndex = 103;
            this.btnGraph.Text = "Graph";
            this.btnGraph.UseVisualStyleBackColor = true;
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // frmVolatility
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1884, 827);
            this.Controls.Add(this.btnGraph);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.listView1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmVolatility";
            this.Text = "Volatility Analysis";
            this.Load += new System.EventHandler(this.frmVolatility_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
