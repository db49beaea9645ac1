/*
 * Shows web pages about one symbol in an embedded browser. The caller sets symbol before the form
 * loads. Load opens a ratios page, and picking an entry in the combo box opens another page for
 * the same symbol.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalleDor
{
    public class frmData : Form
    {
        private WebBrowser webBrowser1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both the first page and every combo choice build their URL from this value, so it must
        /// be set before Load.
        /// </summary>
        public string symbol = "";

        private ComboBox comboBox1;

        public frmData()
        {
            InitializeComponent();
        }

        private void frmData_Load(object sender, EventArgs e)
        {
            FormResize.Resize(this, 0, 0, 1249, 1014, true, true, "", false);
            Text = symbol;

            string sUrl = "http://financials.morningstar.com/ratios/r.html?t=" + symbol + "&region=USA&culture=en_US";
 
            webBrowser1.Navigate(sUrl);
            comboBox1.SelectionLength = 0;
       }
 
        /// <summary>
        /// The URL starts as the ratios page and is overridden only by an exact text match. "Income
        /// Statement" and any typed text keep the ratios page.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            string sUrl = "http://financials.morningstar.com/ratios/r.html?t=" + symbol + "&region=USA&culture=en_US";
            if (comboBox1.Text == "Press Releases") sUrl = "http://finance.yahoo.com/q/p?s=" + symbol + "+Press+Releases";
            if (comboBox1.Text == "Finvz") sUrl = "http://finviz.com/quote.ashx?t=" + symbol;
            if (comboBox1.Text == "Market Watch") sUrl = "http://www.marketwatch.com/investing/stock/" + symbol + "/financials";
            if (comboBox1.Text == "News") sUrl = "http://finance.yahoo.com/q/h?s=" + symbol + "+Headlines";
 
            webBrowser1.Navigate(sUrl);
            webBrowser1.Focus();
          }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmData));
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(1240, 1014);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // comboBox1
            // 
            this.comboBox1.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Finvz",
            "Income Statement",
            "Market Watch",
            "News",
            "Press Releases"});
            this.comboBox1.Location = new System.Drawing.Point(1080, 960);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(137, 28);
            this.comboBox1.TabIndex = 1;
            this.comboBox1.Text = "Income Statement";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // frmData
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1240, 1014);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.webBrowser1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmData";
            this.Text = "Data";
            this.Load += new System.EventHandler(this.frmData_Load);
            this.ResumeLayout(false);

        }
    
    }
}
