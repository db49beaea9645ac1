/*
 * These tests drive the chart, filter, volatility, research-data and Discord-selection windows
 * through the static MainWorker state that the forms read. Each test first writes price files into
 * a fresh folder, registers it with CreateDataPathSubdirectoryList and opens a list with
 * Helpers.OpenList, and only then shows a form, because the forms read MainWorker.Symbols and the
 * loaded histories. Handlers are called by reflection through Helpers.Click instead of real
 * clicks. Where a handler opens a dialog and waits on it, a 100 ms WinForms timer looks through
 * Application.OpenForms and answers the dialog. The message loop keeps running while the handler
 * waits, so the timer still fires.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Writes a 300-day series rising by 0.5 a day (100, 100.5, … 249.5) for each symbol into a
        /// "stocks" subfolder, then registers the parent folder as the data path.
        /// </summary>
        static void Data(params string[] symbols)
        {
            string data = Helpers.NewFolder();
            foreach (string s in symbols) Helpers.WritePrices(Path.Combine(data, "stocks"), s, Helpers.Series(300, i => 100 + i * 0.5));
            MainWorker.CreateDataPathSubdirectoryList(data);
        }

        /// <summary>
        /// GCounter must be set before Show so that the chart loads that row. The title is only
        /// filled once messages have been pumped, so this waits up to 30 seconds for it to begin
        /// with the row's symbol and a space.
        /// </summary>
        static frmGraph ShowChart(int row)
        {
            frmGraph f = new frmGraph { GCounter = row };
            f.Show();
            Assert.True(Helpers.Pump(() => f.Text.StartsWith(MainWorker.Symbols[row] + " ")));
            return f;
        }

        [Fact]
        public void Chart_DrawsTheRowsHistory_WithTitleAndStats()
        {
            Data("AAPL", "KO");
            // The list order puts AAPL at row 1, so the chart is picked by row index, not by
            // symbol.
            Helpers.OpenList("KO", "AAPL");
            // The name is set after OpenList because that call fills the names from the file,
            // which here are empty.
            MainWorker.Name[1] = "Apple Inc.";

            frmGraph f = ShowChart(1);

            // The last close is 249.5 (index 299). 187.5 is the close at index 175 and 124.5 the
            // close at index 49, which are 124 and 250 rows back. The score is 1 plus the mean of
            // the two changes, the same rule RuleTests checks.
            string expectedMomentum = ((249.5 / 187.5 - 1) * 0.5 + (249.5 / 124.5 - 1) * 0.5 + 1).ToString("N2");
            // The day's change is 249.5 / 249 − 1 ≈ 0.20 %. The fixed spacing after symbol, name
            // and price is part of the expected text.
            Assert.StartsWith("AAPL   Apple Inc.      $249.50   0.20 %   " + DateTime.Today.AddDays(-1).ToString("yyyy"), Helpers.Find<Label>(f, "lblTitle").Text);
            Assert.Equal(f.Text, Helpers.Find<Label>(f, "lblTitle").Text);
            Assert.Equal("Momentum: " + expectedMomentum, Helpers.Find<Label>(f, "lblMomentum").Text);
            // On a steady climb the high is on the last day and the low is at the far end of the
            // look-back.
            Assert.Equal("Aroon: Rising 1 / 101", Helpers.Find<Label>(f, "lblAroon").Text);
            // Every close is above the one before it, so this reads 100.0 %.
            Assert.Equal("90 Day OBV: 100.0 %", Helpers.Find<Label>(f, "lbl90OBV").Text);
            f.Close();
        }

        [Fact]
        public void Chart_DrawsFlatOneRowAndStaleHistories_AndFindReportsAMissingHistory()
        {
            // The price files go into folder "s". Its parent is what gets registered as the data
            // path.
            string data = Path.Combine(Helpers.NewFolder(), "s");
            Helpers.WritePrices(data, "FLAT", Helpers.Series(300, i => 20));
            Helpers.WritePrices(data, "ONE", Helpers.Series(1, i => 30));
            // OLD's history ends about four years before today.
            Helpers.WritePrices(data, "OLD", Helpers.Series(300, i => 40 + i), daysAgo: 4 * 365);
            MainWorker.CreateDataPathSubdirectoryList(Path.GetDirectoryName(data));
            Helpers.OpenList("FLAT", "ONE", "OLD");
            frmGraph f = new frmGraph();
            f.Show();

            // Calling timer1_Tick directly redraws the chart for the current GCounter, so each
            // row's title can be read back without waiting on a real timer.
            var titles = new[] { 0, 1, 2 }.Select(row =>
            {
                f.GCounter = row;
                Helpers.Click(f, "timer1_Tick");
                return f.Text;
            }).ToList();
            Assert.StartsWith("FLAT   ", titles[0]);
            Assert.StartsWith("ONE   ", titles[1]);
            // With one row there is no earlier close, and the change shows as 0.00 %.
            Assert.Contains("   $30.00   0.00 %   ", titles[1]);
            Assert.StartsWith("OLD   ", titles[2]);

            // The timer below reads this variable when it fires, so each search sets it before
            // calling btnFind_Click.
            string answer = "";
            // The timer fills the first text box of the "Symbol?" prompt with answer and presses
            // its accept button.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "Symbol?");
                if (box == null) return;
                box.Controls.OfType<TextBox>().First().Text = answer;
                ((Button)box.AcceptButton).PerformClick();
            };
            t.Start();
            // The lower-case "one" still lands on row 1 ("ONE").
            answer = "one";
            Helpers.Click(f, "btnFind_Click");
            Assert.Equal(1, f.GCounter);
            answer = "NOSUCH";
            // An unknown symbol raises one message box. MessageBoxes records its text and closes
            // it.
            var messages = Helpers.MessageBoxes(() => Helpers.Click(f, "btnFind_Click"));
            // The timer is disposed before the asserts so it cannot answer prompts later in the
            // run.
            t.Dispose();
            Assert.Equal(new[] { "File not found for NOSUCH" }, messages);
            Assert.StartsWith("History file for ", f.Text);
            f.Close();
        }

        [Fact]
        public void Chart_NextAndPrevious_PageOnlyThroughTheFilteredSymbols()
        {
            Data("AAPL", "KO", "MSFT");
            Helpers.OpenList("AAPL", "KO", "MSFT");
            frmGraph f = ShowChart(0);
            // The filter is filled after the chart is shown. Paging only visits AAPL (row 0) and
            // MSFT (row 2), skipping KO.
            f.fltrSymbolList.AddRange(new[] { "AAPL", "MSFT" });

            Helpers.Click(f, "btnNext_Click");
            Assert.Equal(2, f.GCounter);
            // Next from the last filtered row wraps to the first, and Previous from row 0 wraps
            // back to row 2.
            Helpers.Click(f, "btnNext_Click");
            Assert.Equal(0, f.GCounter);
            Helpers.Click(f, "btnPrevious_Click");
            Assert.Equal(2, f.GCounter);
            Assert.StartsWith("MSFT", Helpers.Find<Label>(f, "lblTitle").Text);
            f.Close();
        }

        [Fact]
        public void FilterScreen_AroonPreset_ListsOnlyTheSymbolThatPasses_AndTheSettingsPersist()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "s"), "UP", Helpers.Series(300, i => 50 + i * 0.2));
            Helpers.WritePrices(Path.Combine(data, "s"), "DOWN", Helpers.Series(300, i => 150 - i * 0.2));
            // EMPTY's file has the header row but no prices.
            Helpers.WritePrices(Path.Combine(data, "s"), "EMPTY", new double[0]);
            MainWorker.CreateDataPathSubdirectoryList(data);
            // Pointing at the profile makes SaveSettings and LoadSettings below use the test
            // profile folder.
            MainWorker.userPathSettings = Helpers.Profile;
            // This order puts UP at row 2, which is why the expected item reads "2 UP".
            Helpers.OpenList("DOWN", "UP", "EMPTY");

            frmFilter ff = new frmFilter();
            ff.Show();
            // The Aroon preset sets the Aroon-green and positive 90-day OBV flags and clears the
            // three others.
            Helpers.Click(ff, "btnAroon_Click");
            ff.Close();
            Assert.True(MainWorker.fltrAroonGreen && MainWorker.fltrPositive90DayOBV);
            Assert.False(MainWorker.fltrMomentumRequired || MainWorker.fltrPriceGT200DayMA || MainWorker.fltr9MOTrendRequired);

            frmAroon fa = new frmAroon();
            fa.Show();
            ListView l = Helpers.Find<ListView>(fa, "listView1");
            Assert.Equal(new[] { "2 UP" }, l.Items.Cast<ListViewItem>().Select(x => x.SubItems[0].Text + " " + x.SubItems[1].Text));
            // The title reports 1 listed out of 3 rows (33.3 %), followed by the active filters.
            Assert.EndsWith(" | 1 Listed of 3 = 33.3 % | 90 Day OBV+ | Aroon+", fa.Text);
            fa.Close();

            // Two flags are changed between save and load. Getting the saved values back shows
            // they came from the file.
            MainWorker.SaveSettings();
            MainWorker.fltrMomentumRequired = true;
            MainWorker.fltrAroonGreen = false;
            MainWorker.LoadSettings();
            Assert.False(MainWorker.fltrMomentumRequired);
            Assert.True(MainWorker.fltrAroonGreen);
        }

        [Fact]
        public void VolatilityTable_ShowsTheRowValues_AndLeavesOutMutualFunds()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "s"), "FLAT", Helpers.Series(30, i => 100));
            MainWorker.CreateDataPathSubdirectoryList(data);
            // FUND has no price file, and row 0 is then marked "M", which the table leaves out.
            Helpers.OpenList("FUND", "FLAT");
            MainWorker.InvestmentType[0] = "M";
            MainWorker.NextEarningsDate[1] = "Feb 10 BMO";

            frmVolatility f = new frmVolatility();
            f.Show();

            ListView l = Helpers.Find<ListView>(f, "listView1");
            Assert.Single(l.Items);
            // The row number stays 2, its place in the list, even though it is the only row shown.
            // The last value is row 1's earnings date.
            Assert.Equal(new[] { "2", "FLAT", "0.00", "101.00", "99.00", "101.00", "99.00", "100.00", "1.01", "0.00", "2.02", "2.02", "100.00", "-20,000,000", "-100.00", "Feb 10 BMO" },
                Helpers.Row(l, 0).Take(16));
            f.Close();
        }

        [Fact]
        public void ResearchPages_OpenForTheSelectedSymbol()
        {
            // The symbol must be set before Show, because the title and pages come from it.
            frmData f = new frmData { symbol = "KO" };
            f.Show();

            Assert.Equal("KO", f.Text);
            ComboBox c = Helpers.Find<ComboBox>(f, "comboBox1");
            Assert.Equal("Income Statement", c.Text);
            c.SelectedItem = "News";
            Assert.Equal("News", c.Text);
            f.Close();
        }

        [Fact]
        public void ShareChart_PostsTheStatsToTheChosenChannelsWebhook()
        {
            Data("AAPL");
            Helpers.OpenList("AAPL");
            MainWorker.userPathSettings = Helpers.Profile;
            // A tick count makes the webhook id unique, so the test can find its own post among
            // those the stub server has stored.
            string id = DateTime.Now.Ticks.ToString();
            // Two channels in the list's "name","url" form. Only the second URL carries the id.
            File.WriteAllText(Path.Combine(Helpers.Profile, "DiscordChannels.lst"),
                "\"general\",\"https://discord.com/api/webhooks/1/x\"\r\n\"charts\",\"https://discord.com/api/webhooks/" + id + "/token\"\r\n");
            frmGraph f = ShowChart(0);

            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                frmDiscordSelection d = Application.OpenForms.OfType<frmDiscordSelection>().FirstOrDefault();
                if (d == null) return;
                // The timer stops itself first so it picks the channel and sends only once.
                t.Stop();
                Helpers.Find<ListBox>(d, "lstChannels").SelectedIndex = 1;
                Helpers.Click(d, "btnSend_Click");
            };
            t.Start();
            // The call returns only after the selection window has sent and closed.
            Helpers.Click(f, "btnDiscord_Click");

            // The stub keeps each post in a folder ending in "-" plus the webhook id, with the
            // message body in content.txt.
            string folder = Path.Combine(Helpers.StubState, "webhook");
            Func<string> post = () => Directory.GetDirectories(folder).FirstOrDefault(x => x.EndsWith("-" + id));
            // The post may land after the handler returns, so this pumps until content.txt exists.
            Assert.True(Helpers.Pump(() => post() != null && File.Exists(Path.Combine(post(), "content.txt"))));
            string content = File.ReadAllText(Path.Combine(post(), "content.txt"));
            Assert.StartsWith(f.Text + "\r\n", content);
            Assert.Contains("\r\nMomentum: ", content);
            // Index 1 is remembered as the last channel used.
            Assert.Equal(1, MainWorker.lastDiscordChannelUsed);
            f.Close();
        }

        [Fact]
        public void DiscordSelection_WithoutAChannelFile_CanOnlyBeClosed()
        {
            MainWorker.userPathSettings = Helpers.Profile;
            File.Delete(Path.Combine(Helpers.Profile, "DiscordChannels.lst"));

            frmDiscordSelection d = new frmDiscordSelection();
            d.Show();
            // Without a channel file, pressing send leaves nothing chosen. The empty list and the
            // disabled button are checked next.
            Helpers.Click(d, "btnSend_Click");

            Assert.Empty(Helpers.Find<ListBox>(d, "lstChannels").Items);
            Assert.False(Helpers.Find<Button>(d, "btnSend").Enabled);
            Assert.Equal("", d.selectedDiscordChannel);
            d.Close();
        }
    }
}
