/*
 * These tests cover how the list code reads "symbol","name",… list files into MainWorker's per-row
 * arrays. ListStocks copies those rows into a shown 31-column grid, SaveList writes them back to
 * CurrentFile, and SortList reorders the grid by column. A row's close comes from its price
 * history found under the registered data folder, not from the list file. A missing history file
 * is reported but the row is kept.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class ListTests
    {
        [Fact]
        public void OpenList_ShowsShortAndFullRows_AndTakesTheHeldRowsCloseFromItsHistory()
        {
            string data = Helpers.NewFolder();
            // The symbol's dot becomes a dash in the file name. The closes run 300 to 329.
            Helpers.WritePrices(Path.Combine(data, "nyse stocks"), "BRK.B", Helpers.Series(30, i => 300 + i));
            MainWorker.CreateDataPathSubdirectoryList(data);
            string file = Path.Combine(Helpers.NewFolder(), "mine.lst");
            // KO has only symbol and name. BRK.B fills all 24 fields.
            File.WriteAllText(file,
                "\"KO\",\"Coca-Cola\"\r\n" +
                "\"BRK.B\",\"Berkshire\",\"1\",\"10\",\"0\",\"2500\",\"2020-01-02\",\"Held\",\"250\",\"400\",\"Finance\",\"\",\"S\",\"0\",\"0\",\"20\",\"0.08\",\"350\",\"0.05\",\"Feb 28\",\"2.5\",\"\",\"0\",\"0\"\r\n");

            MainWorker.OpenList(file);
            ListView l = Helpers.ShownGrid();
            // ListStocks fills slots up to index 30, so it needs the 31-column grid from
            // ShownGrid.
            MainWorker.ListStocks(l.FindForm(), l);

            Assert.Equal(2, l.Items.Count);
            var ko = Helpers.Row(l, 0);
            // KO has no price file, so its close shows as $0.00. Its type is filled in as "S".
            Assert.Equal(new[] { "1", "KO", "Coca-Cola", "$0.00" }, ko.Take(4));
            Assert.Equal("S", ko[13]);
            var brk = Helpers.Row(l, 1);
            // $329.00 is BRK.B's last close from its history; no field of the list row holds it.
            Assert.Equal(new[] { "2", "BRK.B", "Berkshire", "$329.00", "10" }, brk.Take(5));
            Assert.Equal("Finance", brk[11]);
            // The field 0.08 is shown as a percentage.
            Assert.Equal("8.00 %", brk[21]);
            Assert.Equal("16", brk[26]);
            Assert.Equal("2.5", brk[30]);
        }

        [Fact]
        public void OpenList_GivesSymbolOnlyRowsDefaults_AndHeldRowsWithoutHistoryNoClose()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "s"), "KO", Helpers.Series(30, i => 50 + i));
            Helpers.WritePrices(Path.Combine(data, "s"), "EMPTY", new double[0]);
            MainWorker.CreateDataPathSubdirectoryList(data);
            // This is the tail of a held row after the name, shared by the last three rows.
            string held = "\",\"1\",\"10\",\"0\",\"500\",\"2020-01-02\",\"Held\",\"0\",\"0\",\"\",\"\",\"S\",\"0\",\"0\",\"0\",\"0\",\"0\",\"0\",\"\",\"0\",\"\",\"0\",\"0\"\r\n";
            // Row 0 is loaded with a name and type first, so the next OpenList can be seen
            // resetting them.
            Helpers.OpenList("AAPL", "MSFT");
            MainWorker.Name[0] = "Apple Inc.";
            MainWorker.InvestmentType[0] = "M";
            string file = Path.Combine(Helpers.NewFolder(), "held.lst");
            // IBM has only a symbol, KO has a history, GONE has no price file, and EMPTY has a
            // file with no prices.
            File.WriteAllText(file, "\"IBM\"\r\n\"KO\",\"Coke" + held + "\"GONE\",\"Gone" + held + "\"EMPTY\",\"Empty" + held);

            var messages = Helpers.MessageBoxes(() => MainWorker.OpenList(file));

            // Only GONE is reported. An empty history raises no message.
            Assert.Equal(new[] { "File not found for GONE" }, messages);
            // All four rows are kept, including GONE.
            Assert.Equal(4, MainWorker.SymbolCounter);
            Assert.Equal(new[] { "IBM", "", "S" }, new[] { MainWorker.Symbols[0], MainWorker.Name[0], MainWorker.InvestmentType[0] });
            // KO's close is its last close, 50 + 29 = 79. GONE and EMPTY get 0.
            Assert.Equal(new[] { 79.0, 0, 0 }, new[] { MainWorker.Close[1], MainWorker.Close[2], MainWorker.Close[3] });
            Assert.Equal("EMPTY", MainWorker.Symbols[3]);
        }

        [Fact]
        public void SaveList_ThenOpenList_ReadsTheSameRowsBack()
        {
            Helpers.OpenList("AAPL", "MSFT");
            // The comma inside the name checks that quoting survives the round trip.
            MainWorker.Name[0] = "Apple, Inc.";
            MainWorker.Cost[0] = 1234.5;
            MainWorker.InvestmentType[1] = "M";
            MainWorker.NextEarningsDate[1] = "Jan 27 AMC";
            MainWorker.epsGwthNext5Y[1] = 0.125;
            // SaveList writes to CurrentFile, which Helpers.OpenList set.
            MainWorker.SaveList();

            // Blanking these first shows that the values read back come from the file.
            MainWorker.Symbols[0] = MainWorker.Name[0] = "";
            MainWorker.Cost[0] = 0;
            MainWorker.OpenList(MainWorker.CurrentFile);

            Assert.Equal(2, MainWorker.SymbolCounter);
            Assert.Equal("AAPL", MainWorker.Symbols[0]);
            Assert.Equal("Apple, Inc.", MainWorker.Name[0]);
            Assert.Equal(1234.5, MainWorker.Cost[0]);
            Assert.Equal("M", MainWorker.InvestmentType[1]);
            Assert.Equal("Jan 27 AMC", MainWorker.NextEarningsDate[1]);
            Assert.Equal(0.125, MainWorker.epsGwthNext5Y[1]);
        }

        [Fact]
        public void SortList_SecondClickOnTheSameColumnReversesTheOrder()
        {
            Helpers.OpenList("MSFT", "AAPL", "KO");
            ListView l = Helpers.ShownGrid();
            MainWorker.ListStocks(l.FindForm(), l);

            // The first sort on a column is ascending, and a second sort on the same column
            // reverses it.
            MainWorker.SortList(l, 1);
            Assert.Equal(new[] { "AAPL", "KO", "MSFT" }, l.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
            MainWorker.SortList(l, 1);
            Assert.Equal(new[] { "MSFT", "KO", "AAPL" }, l.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
            // Sorting on another column and then coming back starts ascending again.
            MainWorker.SortList(l, 2);
            MainWorker.SortList(l, 1);
            Assert.Equal(new[] { "AAPL", "KO", "MSFT" }, l.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text));
        }

        [Fact]
        public void SortList_SortsCurrencyColumnsAsNumbers()
        {
            Helpers.OpenList("A", "B", "C");
            MainWorker.Cost[0] = 1234.5;
            MainWorker.Cost[1] = 99;
            MainWorker.Cost[2] = 250;
            ListView l = Helpers.ShownGrid();
            MainWorker.ListStocks(l.FindForm(), l);

            MainWorker.SortList(l, 6);

            // The costs show with a group separator and no "$". Sorted as text, "1,234.50" would
            // come first.
            Assert.Equal(new[] { "99.00", "250.00", "1,234.50" }, l.Items.Cast<ListViewItem>().Select(x => x.SubItems[6].Text));
        }
    }
}
