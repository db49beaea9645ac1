/*
 * Main window that shows the open stock list in a details ListView and hands menu commands to
 * MainWorker and the other forms. On load it builds the grid's columns and sizes the form, makes
 * it visible, then calls MainWorker.OnStart, creates the History folders and opens
 * MainWorker.CurrentFile; settings are saved again on closing. Grid rows are tied to MainWorker's
 * parallel arrays through the Rec# column, which SelectedRow turns into a zero-based index.
 * ShowList redraws the grid after any action that can change those arrays.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleDor
{
    /// <summary>
    /// The main window: the open list, and the menus that start every other part of the program.
    /// </summary>
    public class frmMain : Form
    {
        private ListView listView1;
        private Label lblStatus;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuDataFolder;
        private ToolStripMenuItem mnuOpenList;
        private ToolStripMenuItem mnuSaveList;
        private ToolStripMenuItem mnuExit;
        private ToolStripMenuItem mnuAnalysis;
        private ToolStripMenuItem mnuFilter;
        private ToolStripMenuItem mnuVolatility;
        private ToolStripMenuItem mnuProjection;
        private ToolStripMenuItem mnuResearch;
        private ToolStripMenuItem mnuDownload;
        private ToolStripMenuItem mnuHistory;
        private ToolStripMenuItem mnuCurrentPrices;
        private ToolStripMenuItem mnuStats;
        private ToolStripMenuItem mnuFinancials;
        private ToolStripMenuItem mnuStooq;
        private System.ComponentModel.IContainer components = null;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            List<string> headers = new List<string>();
            List<int> headerSizes = new List<int>();
            // One column for each slot ListStocks fills, so SortList's column numbers line up.
            // Slots 15 to 17 and 29 stay empty and their columns are hidden.
            headers.Add("Rec#"); headerSizes.Add(60);
            headers.Add("Symbol"); headerSizes.Add(70);
            headers.Add("Name"); headerSizes.Add(200);
            headers.Add("Close"); headerSizes.Add(90);
            headers.Add("Shares"); headerSizes.Add(80);
            headers.Add("Value"); headerSizes.Add(100);
            headers.Add("Cost"); headerSizes.Add(90);
            headers.Add("Purchase Date"); headerSizes.Add(110);
            headers.Add("Status"); headerSizes.Add(70);
            headers.Add("Buy Target"); headerSizes.Add(90);
            headers.Add("Sell Target"); headerSizes.Add(90);
            headers.Add("Category"); headerSizes.Add(100);
            headers.Add("Price Date"); headerSizes.Add(100);
            headers.Add("Type"); headerSizes.Add(50);
            headers.Add("Change"); headerSizes.Add(80);
            headers.Add(""); headerSizes.Add(0);
            headers.Add(""); headerSizes.Add(0);
            headers.Add(""); headerSizes.Add(0);
            headers.Add("Value Date"); headerSizes.Add(100);
            headers.Add("Dividend"); headerSizes.Add(80);
            headers.Add("EPS Next Y"); headerSizes.Add(90);
            headers.Add("EPS Gwth 5Y"); headerSizes.Add(100);
            headers.Add("Days Held"); headerSizes.Add(80);
            headers.Add("Sales Gwth 5Y"); headerSizes.Add(110);
            headers.Add("Next Earnings"); headerSizes.Add(110);
            headers.Add("Yield"); headerSizes.Add(70);
            headers.Add("PE"); headerSizes.Add(50);
            headers.Add("% Over Value"); headerSizes.Add(100);
            headers.Add("Value Amount"); headerSizes.Add(100);
            headers.Add(""); headerSizes.Add(0);
            headers.Add("Recom"); headerSizes.Add(60);
            // SetHeaders and SetHeaderWidths take the two lists by position, so each header and
            // its width must be added together.
            ListviewManager.SetHeaders(listView1, headers.ToArray(), false);
            ListviewManager.SetHeaderWidths(listView1, headerSizes.ToArray());

            // The form is shown and pending messages are processed before OnStart, so the window
            // is drawn before the start-up work below runs.
            FormResize.Resize(this, 0, 0, 1584, 870, true, true, "", false);
            Visible = true;
            Application.DoEvents();

            MainWorker.OnStart();
            // The downloads write into these folders.
            ApplicationPath.CheckAndCreateDirectory(MainWorker.userPathSettings + "\\History");
            ApplicationPath.CheckAndCreateDirectory(MainWorker.userPathSettings + "\\History\\Daily");
            MainWorker.OpenList(MainWorker.CurrentFile);
            ShowList();
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close, including through Exit, which only calls Close.
            MainWorker.SaveSettings();
        }

        private void ShowList()
        {
            // ListStocks rebuilds the grid from MainWorker's arrays; the title then names the file
            // they came from.
            MainWorker.ListStocks(this, listView1);
            Text = "Stock List - " + MainWorker.CurrentFile;
        }

        /// <summary>
        /// The list row chosen in the grid, taken from its Rec#, or -1 when none is selected.
        /// </summary>
        private int SelectedRow()
        {
            if (listView1.SelectedItems.Count == 0) return -1;
            // Rec# is one-based text, so Rec# 1 maps to index 0; the index comes from the row's
            // own cell, not from its position in the grid.
            return int.Parse(listView1.SelectedItems[0].SubItems[0].Text) - 1;
        }

        private void mnuDataFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = MainWorker.dataPath;
            // Only an OK result changes the data folder; cancelling leaves every setting as it
            // was.
            if (fbd.ShowDialog() == DialogResult.OK) SetDataFolder(fbd.SelectedPath);
        }

        internal void SetDataFolder(string path)
        {
            // Order: store the path, rebuild the subdirectory list and the symbol list from it,
            // save settings, then report the count with thousands separators, such as 12,345
            // symbols.
            MainWorker.dataPath = path;
            MainWorker.CreateDataPathSubdirectoryList(path);
            MainWorker.GetAllSymbols();
            MainWorker.SaveSettings();
            lblStatus.Text = MainWorker.AllSymbols.Count.ToString("N0") + " symbols in " + path;
        }

        private void mnuOpenList_Click(object sender, EventArgs e)
        {
            string file = ApplicationPath.OpenFileDialogue(MainWorker.userPathSettings, "List Files (*.lst)|*.lst|All Files (*.*)|*.*");
            // An empty result leaves CurrentFile and the open list untouched.
            if (file.Length > 0)
            {
                // CurrentFile is set before ShowList so the title names the newly opened file.
                MainWorker.CurrentFile = file;
                MainWorker.OpenList(file);
                ShowList();
            }
        }

        private void mnuSaveList_Click(object sender, EventArgs e)
        {
            MainWorker.SaveList();
            lblStatus.Text = "Saved " + MainWorker.CurrentFile;
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuFilter_Click(object sender, EventArgs e)
        {
            frmFilter f = new frmFilter();
            f.ShowDialog();
        }

        private void mnuVolatility_Click(object sender, EventArgs e)
        {
            frmVolatility f = new frmVolatility();
            f.ShowDialog();
            // The grid is redrawn after the volatility dialog closes, picking up any change it
            // made to MainWorker's arrays.
            ShowList();
        }

        private void mnuProjection_Click(object sender, EventArgs e)
        {
            int i = SelectedRow();
            if (i > -1)
            {
                // frmProjection puts the loaded history's last date in its header.
                MainWorker.OpenPriceHistory(MainWorker.Symbols[i], MainWorker.InvestmentType[i]);
                frmProjection f = new frmProjection();
                // GCounter hands the projection form the zero-based row index.
                f.GCounter = i;
                f.ShowDialog();
            }
        }

        private void mnuResearch_Click(object sender, EventArgs e)
        {
            int i = SelectedRow();
            if (i > -1)
            {
                frmData f = new frmData();
                f.symbol = MainWorker.Symbols[i];
                f.ShowDialog();
            }
        }

        private void mnuHistory_Click(object sender, EventArgs e)
        {
            // Five years is the default the InputBox shows; the user's edit comes back through the
            // ref argument.
            string years = "5";
            if (InputBox.Display("Download History", "Years of history?", ref years) == DialogResult.OK)
            {
                double y = 0;
                // Text that is not a number leaves y at 0, and DownloadHistory is still called
                // with that 0.
                double.TryParse(years, out y);
                MainWorker.DownloadHistory(lblStatus, y);
            }
        }

        private void mnuCurrentPrices_Click(object sender, EventArgs e)
        {
            MainWorker.DownloadCurrentPrices(lblStatus);
        }

        private void mnuStats_Click(object sender, EventArgs e)
        {
            // Stats change list values such as names and dividends, so the grid is redrawn; the
            // price and financials downloads do not redraw it.
            MainWorker.DownloadStats(lblStatus);
            ShowList();
        }

        private void mnuFinancials_Click(object sender, EventArgs e)
        {
            FinancialDataDownload.DownloadFinancials(lblStatus);
        }

        private void mnuStooq_Click(object sender, EventArgs e)
        {
            int i = SelectedRow();
            if (i > -1)
                MainWorker.DownloadIndividualHistoryFromStooq(MainWorker.Symbols[i], MainWorker.userPathSettings + "\\History\\" + MainWorker.Symbols[i] + ".us.txt", lblStatus);
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // e.Column is the column's index in the order set at load, even after the user drags
            // columns, because AllowColumnReorder only changes the display order.
            MainWorker.SortList(listView1, e.Column);
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            int i = SelectedRow();
            if (i > -1)
            {
                // The chart form takes the row index through GCounter.
                frmGraph f = new frmGraph();
                f.GCounter = i;
                f.ShowDialog();
                // The chart's Delete button may have removed rows.
                ShowList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDataFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVolatility = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentPrices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStats = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFinancials = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStooq = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AllowColumnReorder = true;
            this.listView1.BackColor = System.Drawing.Color.Navy;
            this.listView1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.ForeColor = System.Drawing.Color.White;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 36);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1560, 799);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(9, 843);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 18);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Status";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAnalysis,
            this.mnuDownload});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1584, 24);
            this.menuStrip1.TabIndex = 2;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDataFolder,
            this.mnuOpenList,
            this.mnuSaveList,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            this.mnuDataFolder.Name = "mnuDataFolder";
            this.mnuDataFolder.Text = "&Data Folder...";
            this.mnuDataFolder.Click += new System.EventHandler(this.mnuDataFolder_Click);
            this.mnuOpenList.Name = "mnuOpenList";
            this.mnuOpenList.Text = "&Open List...";
            this.mnuOpenList.Click += new System.EventHandler(this.mnuOpenList_Click);
            this.mnuSaveList.Name = "mnuSaveList";
            this.mnuSaveList.Text = "&Save List";
            this.mnuSaveList.Click += new System.EventHandler(this.mnuSaveList_Click);
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuAnalysis
            // 
            this.mnuAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFilter,
            this.mnuVolatility,
            this.mnuProjection,
            this.mnuResearch});
            this.mnuAnalysis.Name = "mnuAnalysis";
            this.mnuAnalysis.Text = "&Analysis";
            this.mnuFilter.Name = "mnuFilter";
            this.mnuFilter.Text = "&Filter...";
            this.mnuFilter.Click += new System.EventHandler(this.mnuFilter_Click);
            this.mnuVolatility.Name = "mnuVolatility";
            this.mnuVolatility.Text = "&Volatility...";
            this.mnuVolatility.Click += new System.EventHandler(this.mnuVolatility_Click);
            this.mnuProjection.Name = "mnuProjection";
            this.mnuProjection.Text = "&Projection...";
            this.mnuProjection.Click += new System.EventHandler(this.mnuProjection_Click);
            this.mnuResearch.Name = "mnuResearch";
            this.mnuResearch.Text = "&Research Pages...";
            this.mnuResearch.Click += new System.EventHandler(this.mnuResearch_Click);
            // 
            // mnuDownload
            // 
            this.mnuDownload.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHistory,
            this.mnuCurrentPrices,
            this.mnuStats,
            this.mnuFinancials,
            this.mnuStooq});
            this.mnuDownload.Name = "mnuDownload";
            this.mnuDownload.Text = "&Download";
            this.mnuHistory.Name = "mnuHistory";
            this.mnuHistory.Text = "Price &History...";
            this.mnuHistory.Click += new System.EventHandler(this.mnuHistory_Click);
            this.mnuCurrentPrices.Name = "mnuCurrentPrices";
            this.mnuCurrentPrices.Text = "&Current Prices";
            this.mnuCurrentPrices.Click += new System.EventHandler(this.mnuCurrentPrices_Click);
            this.mnuStats.Name = "mnuStats";
            this.mnuStats.Text = "&Stats";
            this.mnuStats.Click += new System.EventHandler(this.mnuStats_Click);
            this.mnuFinancials.Name = "mnuFinancials";
            this.mnuFinancials.Text = "&Financials";
            this.mnuFinancials.Click += new System.EventHandler(this.mnuFinancials_Click);
            this.mnuStooq.Name = "mnuStooq";
            this.mnuStooq.Text = "Stooq History (&Selected)";
            this.mnuStooq.Click += new System.EventHandler(this.mnuStooq_Click);
            // 
            // frmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1584, 870);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "Stock List";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
