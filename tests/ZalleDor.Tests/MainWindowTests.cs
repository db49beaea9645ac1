/*
 * Tests of the main window's start and close. Settings.xml in the profile holds the data path, the
 * current list and the time the all-symbols list (CompleteList.lst) was last built. Start rebuilds
 * that list when it is seven days old or more, makes the History\Daily folder, registers the data
 * subfolders and shows the current list. Closing writes the settings back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Writes a minimal Settings.xml and deletes CompleteList.lst, so a test can see whether
        /// start builds it again.
        /// </summary>
        static string WriteSettings(string dataPath, string currentFile, string listCreated)
        {
            string profile = Helpers.Profile;
            File.WriteAllText(Path.Combine(profile, "Settings.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                "\r\n<DATAPATH>" + dataPath + "</DATAPATH>\r\n<CURRENTFILE>" + currentFile + "</CURRENTFILE>" +
                "\r\n<LASTALLSYMBOLSLISTCREATED>" + listCreated + "</LASTALLSYMBOLSLISTCREATED>");
            File.Delete(Path.Combine(profile, "CompleteList.lst"));
            return profile;
        }

        [Fact]
        public void Start_MakesTheHistoryFolders_ShowsTheCurrentList_AndSavesSettingsOnClose()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "nyse stocks"), "KO", Helpers.Series(10, i => 50 + i));
            string list = Path.Combine(Helpers.NewFolder(), "start.lst");
            File.WriteAllText(list, "\"KO\",\"Coca-Cola\"\r\n\"XOM\",\"Exxon\"\r\n");
            // A build date of 2000-01-01 is stale, so start must rebuild the list.
            string profile = WriteSettings(data, list, "2000-01-01");
            // Removing History shows that start creates History\Daily itself.
            if (Directory.Exists(Path.Combine(profile, "History"))) Directory.Delete(Path.Combine(profile, "History"), true);

            frmMain f = new frmMain();
            f.Show();

            Assert.True(Directory.Exists(Path.Combine(profile, "History", "Daily")));
            ListView l = Helpers.Find<ListView>(f, "listView1");
            Assert.Equal(31, l.Columns.Count);
            Assert.Equal(new[] { "1", "KO", "Coca-Cola" }, Helpers.Row(l, 0).GetRange(0, 3));
            Assert.Equal("XOM", Helpers.Row(l, 1)[1]);
            // The rebuilt list holds KO, the only symbol with a price file, with an empty name.
            // XOM, which is only in the current list, does not appear.
            Assert.Equal("\"KO\",\"\"", File.ReadAllText(Path.Combine(profile, "CompleteList.lst")).Trim());

            // A filter value changed before closing must appear in the saved settings, along with
            // today's date as the build date.
            MainWorker.fltrMomentumScore = 2.5;
            f.Close();

            string saved = File.ReadAllText(Path.Combine(profile, "Settings.xml"));
            Assert.Contains("<CURRENTFILE>" + list + "</CURRENTFILE>", saved);
            Assert.Contains("<FLTRMOMENTUMSCORE>2.5</FLTRMOMENTUMSCORE>", saved);
            Assert.Contains("<LASTALLSYMBOLSLISTCREATED>" + DateTime.Now.ToString("yyyy-MM-dd") + "<", saved);
        }

        [Fact]
        public void Start_KeepsAnAllSymbolsListYoungerThanSevenDays()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "nyse stocks"), "KO", Helpers.Series(10, i => 50 + i));
            // 6 days 20 hours is under seven days, so no rebuild happens, yet the data folder's
            // one subfolder is still registered.
            string profile = WriteSettings(data, "", DateTime.Now.AddDays(-6).AddHours(-20).ToString("yyyy-MM-dd HH:mm"));

            // OnStart runs the start-up steps without showing a window.
            MainWorker.OnStart();

            Assert.False(File.Exists(Path.Combine(profile, "CompleteList.lst")));
            Assert.Single(MainWorker.dataSubDirectories);
        }

        [Fact]
        public void ChooseDataFolder_ListsNestedSubfolders_AndWritesTheSymbolsWithoutEtfsOrDashes()
        {
            string data = Helpers.NewFolder();
            Helpers.WritePrices(Path.Combine(data, "nasdaq stocks"), "MSFT", Helpers.Series(5, i => 10));
            Helpers.WritePrices(Path.Combine(data, "nyse stocks", "2"), "KO", Helpers.Series(5, i => 10));
            Helpers.WritePrices(Path.Combine(data, "nyse stocks", "2"), "BRK.B", Helpers.Series(5, i => 10));
            Helpers.WritePrices(Path.Combine(data, "nyse etfs"), "SPY", Helpers.Series(5, i => 10));
            string profile = WriteSettings("", "", "");

            frmMain f = new frmMain();
            f.Show();
            // The four folders are nasdaq stocks, nyse stocks, nyse stocks\2 and nyse etfs. SPY
            // from the ETF folder and BRK.B, whose file name has a dash, stay out of the list. The
            // new path is saved.
            f.SetDataFolder(data);

            Assert.Equal(4, MainWorker.dataSubDirectories.Count);
            Assert.Equal("\"KO\",\"\"\r\n\"MSFT\",\"\"\r\n", File.ReadAllText(Path.Combine(profile, "CompleteList.lst")));
            Assert.Contains("<DATAPATH>" + data + "</DATAPATH>", File.ReadAllText(Path.Combine(profile, "Settings.xml")));
            f.Close();
        }
    }
}
