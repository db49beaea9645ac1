/*
 * xUnit tests that run the download routines end to end and check both the files written under the
 * profile's History folder and the values left in MainWorker's static arrays. The constructor runs
 * before each test and points MainWorker's statics at the test profile and sample data, which the
 * code under test reads. Sample reads expected dates and closes straight from the sample .us.txt
 * files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    /// <summary>
    /// The downloads against the stand-in server, which answers from the sample data folder and
    /// from stubs/figures.csv.
    /// </summary>
    public class DownloadTests
    {
        readonly string history;

        public DownloadTests()
        {
            MainWorker.userPathSettings = Helpers.Profile;
            history = Path.Combine(Helpers.Profile, "History");
            // Daily is created here because DownloadCurrentPrices writes into it and a test lists
            // its files.
            Directory.CreateDirectory(Path.Combine(history, "Daily"));
            MainWorker.CreateDataPathSubdirectoryList(Helpers.SampleData);
        }

        /// <summary>
        /// The sample price file's rows as (date, close).
        /// </summary>
        static List<Tuple<DateTime, string>> Sample(string symbol)
        {
            string file = Directory.GetFiles(Helpers.SampleData, symbol.ToLower() + ".us.txt", SearchOption.AllDirectories)[0];
            // The header row is skipped; field 2 is the yyyyMMdd date and field 7 the close, kept
            // as text so it compares exactly with what the downloads write.
            return File.ReadAllLines(file).Skip(1).Select(l => l.Split(','))
                .Select(p => Tuple.Create(DateTime.ParseExact(p[2], "yyyyMMdd", CultureInfo.InvariantCulture), p[7])).ToList();
        }

        [Fact]
        public void DownloadHistory_SavesTheHistoryCsv()
        {
            Helpers.OpenList("AAPL");
            Label l = new Label();

            // Two years is 730.5 days back from now, cut to midnight; the oldest sample row on or
            // after that date must be the file's last line, as rows run newest first.
            DateTime start = DateTime.Now.AddDays(-365.25 * 2).Date;
            MainWorker.DownloadHistory(l, 2);

            string[] lines = File.ReadAllLines(Path.Combine(history, "AAPL.csv"));
            var sample = Sample("AAPL");
            var newest = sample.Last();
            var oldest = sample.First(r => r.Item1 >= start);
            Assert.Equal("Date,Open,High,Low,Close,Volume", lines[0]);
            Assert.Equal(newest.Item1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), lines[1].Split(',')[0]);
            Assert.Equal(newest.Item2, lines[1].Split(',')[4]);
            Assert.StartsWith(oldest.Item1.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + ",", lines.Last());
            Assert.Equal("Done!", l.Text);
        }

        [Fact]
        public void DownloadCurrentPrices_EmptiesDaily_SkipsMutualFunds_AndSavesTheNewestDay()
        {
            Helpers.OpenList("KO", "SPY");
            MainWorker.InvestmentType[1] = "M";
            File.WriteAllText(Path.Combine(history, "Daily", "OLD.csv"), "x");

            MainWorker.DownloadCurrentPrices(new Label());

            Assert.Equal(new[] { "KO.csv" }, Directory.GetFiles(Path.Combine(history, "Daily")).Select(Path.GetFileName));
            string[] lines = File.ReadAllLines(Path.Combine(history, "Daily", "KO.csv"));
            // The fifth line names the columns and the eighth carries the newest day's close.
            Assert.Equal(8, lines.Length);
            Assert.Equal("COLUMNS=DATE,OPEN,HIGH,LOW,CLOSE,VOLUME", lines[4]);
            Assert.Equal(Sample("KO").Last().Item2, lines[7].Split(',')[4]);
        }

        [Fact]
        public void DownloadStats_FillsTheListValues_AndKeepsANameTheUserGave()
        {
            Helpers.OpenList("AAPL", "KO");
            MainWorker.Name[1] = "Coke";
            Label l = new Label();

            MainWorker.DownloadStats(l);

            // The figures stubs/figures.csv holds for AAPL.
            Assert.Equal("Apple Inc.", MainWorker.Name[0]);
            Assert.Equal(1.04, MainWorker.Dividend[0]);
            Assert.Equal(8.10, MainWorker.epsNextY[0]);
            // Growth rates come back as fractions, 11.5% as 0.115, compared to 10 decimal places
            // to allow for floating-point rounding.
            Assert.Equal(0.115, MainWorker.epsGwthNext5Y[0], 10);
            Assert.Equal(760, MainWorker.TargetPrice[0]);
            Assert.Equal(0.087, MainWorker.Last5YrsSalesGrowth[0], 10);
            Assert.Equal(1.9, MainWorker.AnalystRecommendation[0]);
            Assert.Equal("Jan 29 AMC", MainWorker.NextEarningsDate[0]);
            Assert.Equal("Coke", MainWorker.Name[1]);
            Assert.Equal(2.04, MainWorker.Dividend[1]);
            Assert.Equal("Done!", l.Text);
        }

        [Fact]
        public void DownloadFinancials_SavesTheHstFile()
        {
            Helpers.OpenList("KO", "NOSUCH");

            var messages = Helpers.MessageBoxes(() => FinancialDataDownload.DownloadFinancials(new Label()));

            // The five years run from five years back to last year: in a year Y they are Y-5
            // through Y-1.
            int y = DateTime.Today.Year - 5;
            Assert.Equal("<SYMBOL>KO</SYMBOL>\r\n" +
                "<Dates>\"" + y + "\",\"" + (y + 1) + "\",\"" + (y + 2) + "\",\"" + (y + 3) + "\",\"" + (y + 4) + "\"</Dates>\r\n" +
                "<Sales>\"38655000000\",\"43004000000\",\"45754000000\",\"47061000000\",\"48020000000\"</Sales>\r\n" +
                "<EPS>\"2.26\",\"2.20\",\"2.48\",\"2.47\",\"2.82\"</EPS>\r\n" +
                "<SharesOut>\"4315000000\",\"4328000000\",\"4323000000\",\"4308000000\",\"4300000000\"</SharesOut>\r\n" +
                "<EBITDA>\"-\",\"-\",\"-\",\"-\",\"-\"</EBITDA>\r\n",
                File.ReadAllText(Path.Combine(history, "KO.hst")));

            // A page that cannot be had leaves every row but the year empty.
            Assert.Contains("NOSUCH", Assert.Single(messages));
            string none = "\"\",\"\",\"\",\"\",\"\"";
            // For the missing page the first year is written as "0" and the other four fields as
            // empty strings.
            Assert.Equal("<SYMBOL>NOSUCH</SYMBOL>\r\n<Dates>\"0\",\"\",\"\",\"\",\"\"</Dates>\r\n<Sales>" + none + "</Sales>\r\n<EPS>" + none +
                "</EPS>\r\n<SharesOut>" + none + "</SharesOut>\r\n<EBITDA>" + none + "</EBITDA>\r\n", File.ReadAllText(Path.Combine(history, "NOSUCH.hst")));
        }

        [Fact]
        public void DownloadFromStooq_SavesTheFileThatOpenDailyHistoryAndMergeWithHistoryRead()
        {
            // A WindowsFormsSynchronizationContext lets the Stooq download post its status updates
            // back to this thread, where Helpers.Pump processes them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string file = Helpers.Profile + "\\History\\KO.us.txt";
            File.Delete(Path.Combine(history, "KO.us.txt"));
            Label l = new Label();

            MainWorker.DownloadIndividualHistoryFromStooq("KO", file, l);

            Assert.True(Helpers.Pump(() => l.Text.StartsWith("Successfully")));
            // Only rows from 2019 on are expected; OpenDailyHistory then drops the first six of
            // them, so its count is six fewer and its first date is sample[6].
            var sample = Sample("KO").Where(r => r.Item1 >= new DateTime(2019, 1, 1)).ToList();
            MainWorker.OpenDailyHistory("KO");
            Assert.Equal(sample.Count - 6, MainWorker.HistoryCounter);
            Assert.Equal(sample[6].Item1.ToString("yyyy-MM-dd"), MainWorker.CloseDate[0]);
            Assert.Equal(double.Parse(sample.Last().Item2), MainWorker.ClosePrice[MainWorker.HistoryCounter - 1]);

            // A header-only KO.csv leaves KO.us.txt as the only history merged with the new row.
            File.WriteAllText(Path.Combine(history, "KO.csv"), "Date,Open,High,Low,Close,Volume\r\n");
            string[] saved = File.ReadAllLines(Path.Combine(history, "KO.us.txt"));
            string[] merged = MainWorker.MergeWithHistory("KO", "timestamp,open,high,low,close,volume\n2099-01-02,1,2,0.5,1.5,100\n")
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The 2099 row goes right after the header, ahead of every saved row, and no row is
            // added or lost besides it.
            Assert.Equal(new[] { saved[0], "2099-01-02,1,2,0.5,1.5,100", saved[1] }, merged.Take(3));
            Assert.Equal(saved.Length + 1, merged.Length);

            // A file that cannot be written is reported, not thrown.
            l.Text = "";
            // A folder that does not exist makes the write fail; the message must name the path,
            // and the label keeps its downloading text.
            var messages = Helpers.MessageBoxes(shown =>
            {
                MainWorker.DownloadIndividualHistoryFromStooq("KO", Path.Combine(history, "no such folder", "KO.us.txt"), l);
                Assert.True(Helpers.Pump(() => shown.Count > 0));
            });
            Assert.Contains("no such folder", Assert.Single(messages));
            Assert.StartsWith("Downloading from: ", l.Text);
        }

        [Fact]
        public void Projection_BuildsTheTableFromTheFinancialsPageAndThePriceHistory()
        {
            Helpers.OpenList("KO", "SPY", "MSFT");
            MainWorker.InvestmentType[1] = "M";
            string recent = Helpers.NewFolder();
            // MSFT gets a short generated series in a new folder inserted first in
            // dataSubDirectories, so the projection reads it in place of the sample history.
            Helpers.WritePrices(recent, "MSFT", Helpers.Series(300, i => 300 + i));
            MainWorker.dataSubDirectories.Insert(0, recent);
            MainWorker.OpenPriceHistory("KO");
            frmProjection f = new frmProjection { GCounter = 0 };
            f.Show();

            ListView l = Helpers.Find<ListView>(f, "listView1");
            // The table fills asynchronously; Pump processes messages until the last row, Analyst
            // Avg Return, appears.
            Assert.True(Helpers.Pump(() => l.Items.Count > 0 && l.Items[l.Items.Count - 1].Text == "Analyst Avg Return"));
            int y = DateTime.Today.Year - 5;
            Assert.Equal(new[] { "Date", y.ToString(), (y + 1).ToString(), (y + 2).ToString(), (y + 3).ToString(), (y + 4).ToString(), "", (y + 5).ToString() }, Helpers.Row(l, 0).Take(8));
            // Sales are shown in millions with separators: 38655000000 from the .hst data becomes
            // 38,655.
            Assert.Equal(new[] { "Sales (Mil)", "38,655", "43,004", "45,754", "47,061", "48,020" }, Helpers.Row(l, 1).Take(6));
            Assert.Equal(new[] { "EPS", "2.26", "2.20", "2.48", "2.47", "2.82" }, Helpers.Row(l, 2).Take(6));
            // The last fiscal year runs from Dec 31 of the year before through Dec 31.
            var lastYear = Sample("KO").Where(r => r.Item1 >= new DateTime(y + 3, 12, 31) && r.Item1 <= new DateTime(y + 4, 12, 31)).Select(r => double.Parse(r.Item2)).ToList();
            Assert.Equal("High Price", Helpers.Row(l, 5)[0]);
            Assert.Equal(lastYear.Max().ToString("C2"), Helpers.Row(l, 5)[5]);
            Assert.Equal(lastYear.Min().ToString("C2"), Helpers.Row(l, 6)[5]);
            Assert.Contains("KO", f.Text);

            // Next skips the fund; a history of just over a year leaves the older years empty.
            Helpers.Click(f, "btnNext_Click");
            Assert.StartsWith("Projections for - MSFT ", f.Text);
            // Empty years show $0.00 as the high and $1,000,000,000.00 as the low.
            Assert.Equal(new[] { "$0.00", "$0.00", "$0.00", "$0.00" }, Helpers.Row(l, 5).Skip(1).Take(4));
            Assert.Equal("$1,000,000,000.00", Helpers.Row(l, 6)[1]);
            f.Close();
        }

        [Fact]
        public void WebData_GivesAnEmptyStringWhenTheSiteAnswersWithAnError()
        {
            // An error answer, as for NOSUCH, returns "" with no message box because
            // ShowErrorMessage is false.
            Assert.Equal("", WebData.GetWebDataString("http://finviz.com/quote.ashx?t=NOSUCH", "ISO-8859-1", false, 10000));
            Assert.Contains("Dividend</td>", WebData.GetWebDataString("http://finviz.com/quote.ashx?t=KO", "ISO-8859-1", false, 10000));
        }
    }
}
